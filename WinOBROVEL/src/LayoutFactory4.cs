/*
 * Each Create call yields a new Layout with Soldier pieces at (0, 0), (3, 0), (0, 3) and (3, 3).
 * The two outer VChessman pieces start at y = 1, two HChessman share row 4, and the factory's
 * mediator is attached.
 */
using OBROVEL;
using OBROVEL.Core;

namespace WinOBROVEL {
	public class LayoutFactory4: AbstractLayoutFactory {
		public override Layout Create() {
			Layout result = new Layout();
			result.blankPosition = new BlankPosition(2, 2, 2, 3);
			result.mediator = _mediator;
			
			result.chessmen[0] = new VChessman(0, 1);
			result.chessmen[1] = new General(1, 0);
			result.chessmen[2] = new VChessman(3, 1);
			result.chessmen[3] = new VChessman(1, 2);
			result.chessmen[4] = new HChessman(0, 4);
			result.chessmen[5] = new HChessman(2, 4);
			result.chessmen[6] = new Soldier(0, 0);
			result.chessmen[7] = new Soldier(3, 0);
			result.chessmen[8] = new Soldier(0, 3);
			result.chessmen[9] = new Soldier(3, 3);
			
			return result;
		}
	}
}
