/*
 * Each Create call builds a new Layout with one VChessman at (3, 0), one General, four HChessman
 * pieces filling rows 2 and 3, and four Soldier pieces. It carries the mediator stored on the
 * factory.
 */
using OBROVEL;
using OBROVEL.Core;

namespace WinOBROVEL {
	public class LayoutFactory9: AbstractLayoutFactory {
		public override Layout Create() {
			Layout result = new Layout();
			result.blankPosition = new BlankPosition(1, 4, 2, 4);
			result.mediator = _mediator;
			
			result.chessmen[0] = new VChessman(3, 0);
			result.chessmen[1] = new General(1, 0);
			result.chessmen[2] = new HChessman(0, 2);
			result.chessmen[3] = new HChessman(2, 2);
			result.chessmen[4] = new HChessman(0, 3);
			result.chessmen[5] = new HChessman(2, 3);
			result.chessmen[6] = new Soldier(0, 0);
			result.chessmen[7] = new Soldier(0, 1);
			result.chessmen[8] = new Soldier(0, 4);
			result.chessmen[9] = new Soldier(3, 4);
			
			return result;
		}
	}
}
