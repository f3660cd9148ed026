/*
 * Windows Forms front end that solves the chosen board by joining a new Mediator to that board's
 * factory and running the search on the UI thread. While the search runs, the mediator reports
 * each round through HandleInfo and hands the answer's steps to HandleResult, which draws them
 * into the text box. After BeginProcess returns, the status line is picked from the stopped flag,
 * the returned result and the move count.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using OBROVEL.CircularList;
using OBROVEL.Core;
using OBROVEL.TreeList;

namespace WinOBROVEL {
	/// <summary>
	/// Solves the chosen starting board and draws every step of the answer.
	/// </summary>
	public class MainForm: Form, IResultHandler {
		/// <summary>
		/// Item "Board i" in the combo box is index i - 1 here. The instances are reused, and each
		/// Solve gives its factory the new mediator.
		/// </summary>
		AbstractLayoutFactory[] factories = new AbstractLayoutFactory[]{
			new LayoutFactory1(), new LayoutFactory2(), new LayoutFactory3(), new LayoutFactory4(),
			new LayoutFactory5(), new LayoutFactory6(), new LayoutFactory7(), new LayoutFactory8(),
			new LayoutFactory9(), new LayoutFactory10()
		};
		Mediator mediator;
		/// <summary>
		/// Checked before the search result, because a stopped search can still return true.
		/// </summary>
		bool stopped;
		/// <summary>
		/// One less than the step count, since the last step is the solved board.
		/// </summary>
		int moves;
		
		ComboBox board = new ComboBox();
		Button solve = new Button();
		Button stop = new Button();
		TextBox output = new TextBox();
		Label status = new Label();
		
		public MainForm() {
			Text = "WinOBROVEL";
			ClientSize = new Size(420, 560);
			
			// Tests find the controls by these names. The Stop button has none.
			board.Name = "board";
			board.DropDownStyle = ComboBoxStyle.DropDownList;
			board.SetBounds(8, 8, 100, 24);
			for (int i = 1; i <= factories.Length; ++i) {
				board.Items.Add("Board " + i);
			}
			board.SelectedIndex = 0;
			
			solve.Name = "solve";
			solve.Text = "Solve";
			solve.SetBounds(116, 8, 80, 24);
			solve.Click += new EventHandler(Solve);
			
			stop.Text = "Stop";
			stop.Enabled = false;
			stop.SetBounds(204, 8, 80, 24);
			stop.Click += new EventHandler(Stop);
			
			output.Name = "output";
			output.Multiline = true;
			output.ReadOnly = true;
			output.ScrollBars = ScrollBars.Both;
			output.WordWrap = false;
			output.Font = new Font(FontFamily.GenericMonospace, 10);
			output.SetBounds(8, 40, 404, 484);
			output.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			
			status.SetBounds(8, 532, 404, 20);
			status.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			
			Controls.AddRange(new Control[]{ board, solve, stop, output, status });
		}
		
		void Solve(object sender, EventArgs e) {
			// Joined as the core's tests join it: the factory gets the mediator before the
			// circular list is built with that factory.
			AbstractLayoutFactory layoutFactory = factories[board.SelectedIndex];
			mediator = new Mediator();
			layoutFactory.mediator = mediator;
			mediator.circleList = new CircularLinkedList(layoutFactory);
			mediator.hashTable = new OBROVEL.HashTable.HashTable();
			mediator.treeList = new TreeLinkedList();
			mediator.resultHandler = this;
			mediator.Init(1000);
			
			output.Clear();
			stopped = false;
			// Solve is disabled while DoEvents runs, so a second click cannot start a nested
			// search.
			solve.Enabled = false;
			stop.Enabled = true;
			bool found = mediator.BeginProcess();
			mediator.Release();
			solve.Enabled = true;
			stop.Enabled = false;
			
			if (stopped) {
				status.Text = "The search was stopped.";
			} else if (!found) {
				status.Text = "This board has no solution.";
			} else {
				status.Text = "Solved in " + moves + " moves.";
			}
		}
		
		void Stop(object sender, EventArgs e) {
			stopped = true;
			mediator.Stop();
		}
		
		public void HandleResult(ChessStep[] steps) {
			StringBuilder text = new StringBuilder();
			// Twelve lines per board: the caption in s[0], then the eleven drawn lines that
			// MakeLayout fills in.
			string[] s = new string[12];
			for (int i = 0; i < steps.Length; ++i) {
				int x = steps[i].chessmanPosition % 8;
				int y = steps[i].chessmanPosition / 8;
				// The position is turned into an index on a grid four wide. For example, 33 gives
				// x = 1, y = 4, p = 17, and that cell is drawn in parentheses.
				int p = x + y * 4;
				if (i < steps.Length - 1) {
					s[0] = string.Format("{0} : Move ({1},{2}) {3}", i + 1, x, y, steps[i].moveMethod);
				} else {
					// The last entry is the solved board, with no piece to mark.
					s[0] = "Got the Answer!";
					p = -1;
				}
				ResultHelper.MakeLayout(s, steps[i].layout, p);
				// The second AppendLine adds the blank line that ends each board, for 13 lines per
				// board.
				text.AppendLine(string.Join(Environment.NewLine, s));
				text.AppendLine();
			}
			output.Text = text.ToString();
			moves = steps.Length - 1;
		}
		
		public void HandleInfo(int currentStep) {
			status.Text = "Round " + currentStep;
			// This pumps messages during the blocking search so the Stop click and the status text
			// are handled.
			Application.DoEvents();
		}
		
		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the main thread.
		/// </summary>
		[STAThread]
		static void Main() {
			Application.Run(new MainForm());
		}
	}
}
