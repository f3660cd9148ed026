/*
 * Renders a packed board state as ASCII art into a string array. MakeLayout reads twenty 3-bit
 * cell codes from n and draws each piece through a Mark helper. Each helper fills the 4x5 map and
 * erases the inner borders the piece spans in line and split. The cell whose index equals p shows
 * its letter in parentheses.
 */
using System.Collections;

namespace WinOBROVEL {
	public class ResultHelper {
		/// <summary>
		/// s needs at least 12 slots: s[1] gets the top border, each row j fills s[2j+2] and the
		/// border below it s[2j+3], and s[0] is never written.
		/// </summary>
		public static void MakeLayout(string[] s, long n, int p) {
			string t = "";
			Stack marks = new Stack();
			string[,] map = new string[4, 5];
			int[,] mark = new int[4, 5];
			string[] line = new string[5]{
				"+---+---+---+---+",
				"+---+---+---+---+",
				"+---+---+---+---+",
				"+---+---+---+---+",
				"+---+---+---+---+"
			};
			string[] split = new string[5]{
				"||||",
				"||||",
				"||||",
				"||||",
				"||||"
			};
			long FULL = 0x7;
			
			for (int i = 0; i < 4; ++i) {
				for (int j = 0; j < 5; ++j) {
					map[i, j] = "   ";
				}
			}
			
			for (int i = 0; i < 20; ++i) {
				// Cell i uses bits 3i to 3i+2. For example, i = 5 shifts by 15 and maps to x = 1,
				// y = 1.
				long mask = FULL << i * 3;
				int type = (int)((n & mask) >> i * 3);
				int x = i % 4;
				int y = i / 4;
				string l, r;
				if (i == p) {
					l = "(";
					r = ")";
				} else {
					l = " ";
					r = " ";
				}
				switch (type) {
					case 0:
						continue;
					case 1:
						MarkGPosition(x, y, map, mark, l + "G" + r, line, split);
						break;
					case 2:
						MarkVPosition(x, y, map, mark, l + "V" + r, line, split);
						break;
					case 3:
						MarkHPosition(x, y, map, mark, l + "H" + r, line, split);
						break;
					case 4:
						MarkSPosition(x, y, map, mark, l + "S" + r, line, split);
						break;
					default:
						continue;
				}
			}
			
			s[1] = "+---+---+---+---+";
			
			for (int j = 0; j < 5; ++j) {
				t = "|";
				for (int i = 0; i < 4; ++i) {
					// Each cell adds its 3-character text, then the split character to its right,
					// which becomes a space when a G or H piece continues into the next column.
					t += string.Format(map[i, j] + split[j].Substring(i, 1));
				}
				s[j * 2 + 2] = t;
				s[j * 2 + 3] = line[j];
			}
		}
		
		static void MarkGPosition(int x, int y, string[,] map, int[,] mark, string c,
								string[] line, string[] split) {
			map[x, y] = c;
			map[x + 1, y + 1] = c;
			map[x + 1, y] = c;
			map[x, y + 1] = c;
			mark[x, y] = 1;
			mark[x + 1, y + 1] = 1;
			mark[x + 1, y] = 1;
			mark[x, y + 1] = 1;
			
			string t;
			
			// Blanks the seven characters below both columns of the piece, for example indices 1
			// to 7 when x = 0, so its two rows join; line[y] is the border under row y.
			t = line[y].Remove(4 * x + 1, 7);
			line[y] = t.Insert(4 * x + 1, "       ");
			
			t = split[y].Remove(x, 1);
			split[y] = t.Insert(x, " ");
			
			t = split[y + 1].Remove(x, 1);
			split[y + 1] = t.Insert(x, " ");
		}
		
		static void MarkHPosition(int x, int y, string[,] map, int[,] mark, string c,
								string[] line, string[] split) {
			map[x, y] = c;
			map[x + 1, y] = c;
			mark[x, y] = 1;
			mark[x + 1, y] = 1;
			
			string t;
			
			t = split[y].Remove(x, 1);
			split[y] = t.Insert(x, " ");
		}
		
		static void MarkVPosition(int x, int y, string[,] map, int[,] mark, string c,
								string[] line, string[] split) {
			map[x, y] = c;
			map[x, y + 1] = c;
			mark[x, y] = 1;
			mark[x, y + 1] = 1;
			
			string t;
			
			t = line[y].Remove(4 * x + 1, 3);
			line[y] = t.Insert(4 * x + 1, "   ");
		}
		
		static void MarkSPosition(int x, int y, string[,] map, int[,] mark, string c,
								string[] line, string[] split) {
			map[x, y] = c;
			mark[x, y] = 1;
		}
		
		static void MarkBPosition(int x, int y, string[,] map, int[,] mark, string c,
								string[] line, string[] split) {
			map[x, y] = c;
			mark[x, y] = 1;
		}
		
		/// <summary>
		/// Scans row by row for the first unmarked cell and leaves x and y unchanged if every cell
		/// is marked.
		/// </summary>
		static void GetNextPosition(ref int x, ref int y, int[,] mark) {
			for (int i = 0; i < 5; ++i) {
				for (int j = 0; j < 4; ++j) {
					if (mark[j, i] == 0) {
						x = j;
						y = i;
						return;
					}
				}
			}
		}
	}
}
