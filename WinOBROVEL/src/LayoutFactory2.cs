/*
 * Each Create call builds a new Layout with three VChessman, one General, two HChessman stacked at
 * (1, 2) and (1, 3), and four Soldier pieces. The General sits in slot 1, as in every factory
 * shown here.
 */
using OBROVEL;
using OBROVEL.Core;

namespace WinOBROVEL {
	public class LayoutFactory2: AbstractLayoutFactory {
		public override Layout Create() {
			Layout result = new Layout();
			result.blankPosition = new BlankPosition(1, 4, 2, 4);
			result.mediator = _mediator;
			
			result.chessmen[0] = new VChessman(0, 0);
			result.chessmen[1] = new General(1, 0);
			result.chessmen[2] = new VChessman(3, 0);
			result.chessmen[3] = new VChessman(0, 2);
			result.chessmen[4] = new HChessman(1, 2);
			result.chessmen[5] = new HChessman(1, 3);
			result.chessmen[6] = new Soldier(3, 2);
			result.chessmen[7] = new Soldier(3, 3);
			result.chessmen[8] = new Soldier(0, 4);
			result.chessmen[9] = new Soldier(3, 4);
			
			return result;
		}
	}
}
