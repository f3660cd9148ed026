/*
 * Each Create call returns a new Layout with four Soldier pieces in the top cells of columns 0 and
 * 3. Two VChessman are side by side at y = 2, and three HChessman pieces lie to their right and
 * below.
 */
using OBROVEL;
using OBROVEL.Core;

namespace WinOBROVEL {
	public class LayoutFactory8: AbstractLayoutFactory {
		public override Layout Create() {
			Layout result = new Layout();
			result.blankPosition = new BlankPosition(0, 4, 3, 4);
			result.mediator = _mediator;
			
			result.chessmen[0] = new VChessman(0, 2);
			result.chessmen[1] = new General(1, 0);
			result.chessmen[2] = new VChessman(1, 2);
			result.chessmen[3] = new HChessman(2, 2);
			result.chessmen[4] = new HChessman(2, 3);
			result.chessmen[5] = new HChessman(1, 4);
			result.chessmen[6] = new Soldier(0, 0);
			result.chessmen[7] = new Soldier(0, 1);
			result.chessmen[8] = new Soldier(3, 0);
			result.chessmen[9] = new Soldier(3, 1);
			
			return result;
		}
	}
}
