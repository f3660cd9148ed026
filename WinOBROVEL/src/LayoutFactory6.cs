/*
 * Each Create call returns a new Layout in which the General starts at (1, 1) under an HChessman
 * at (1, 0). Two VChessman flank it, two HChessman fill row 4, and four Soldier pieces take the
 * remaining side cells.
 */
using OBROVEL;
using OBROVEL.Core;

namespace WinOBROVEL {
	public class LayoutFactory6: AbstractLayoutFactory {
		public override Layout Create() {
			Layout result = new Layout();
			result.blankPosition = new BlankPosition(1, 3, 2, 3);
			result.mediator = _mediator;
			
			result.chessmen[0] = new VChessman(0, 1);
			result.chessmen[1] = new General(1, 1);
			result.chessmen[2] = new VChessman(3, 1);
			result.chessmen[3] = new HChessman(1, 0);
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
