/*
 * NUnit tests and fixtures for a solver of a 4×5 sliding-block puzzle (华容道). Each FrameWorkTest
 * fixture uses one factory that builds a start position, wires it with a Mediator, a
 * CircularLinkedList, a HashTable and a TreeLinkedList, and asserts whether BeginProcess finds a
 * solution. ResultHandler prints any solution handed to it. The other fixtures check a layout's
 * 64-bit encoding and how TreeLinkedList traces a chain of steps back to its root. OBROVEL_Helper
 * decodes an encoded layout back into an ASCII board for these printouts. A factory must be given
 * the mediator before its Create runs, because Create copies it into every layout it returns.
 */
using System;
using OBROVEL.HashTable;
using OBROVEL.CircularList;
using OBROVEL.TreeList;
using OBROVEL.Core;
using NUnit.Framework;

    /// <summary>
    ///  对华容道框架的单元测试
    /// </summary>
    [TestFixture]
    public class FrameWorkTest
    {

        #region        ProductLayout
        
        //无解的局面
        [Test]
        public void NoAnswerLayoutTest()
        {     
            // Every test in this fixture repeats one wiring sequence and changes only the factory
            // and the Init argument. The factory's mediator is set before the factory goes into
            // CircularLinkedList, because Create copies _mediator into each new layout. If a
            // layout were created first, it would hold no mediator.
            layoutFactory = new NoAnswerLayoutFactory();
            mediator = new Mediator();
            layoutFactory.mediator = mediator;
            mediator.circleList = new CircularLinkedList(layoutFactory);
            mediator.hashTable = new OBROVEL.HashTable.HashTable();
            mediator.treeList = new OBROVEL.TreeList.TreeLinkedList();
            mediator.resultHandler = resultHandler;
            mediator.Init(100);
            // The layout from NoAnswerLayoutFactory is expected to make BeginProcess return false.
            // The other five tests expect true.
            Assert.AreEqual(false,mediator.BeginProcess() );  
            mediator.Release();
        }

        //初始局面要走两步的局面
        [Test]
        public void TwoStepsTest()
        {
            layoutFactory = new TwoStepsLayoutFactory();
            mediator = new Mediator();
            layoutFactory.mediator = mediator;
            mediator.circleList = new CircularLinkedList(layoutFactory);
            mediator.hashTable = new OBROVEL.HashTable.HashTable();
            mediator.treeList = new OBROVEL.TreeList.TreeLinkedList();
            mediator.resultHandler = resultHandler ;
            mediator.Init(100);
            Assert.AreEqual(true, mediator.BeginProcess());  
            mediator.Release();
        }
      
        //初始局面要走5步的局面
        [Test]
        public void FiveStepsTest()
        {
            layoutFactory = new FiveStepsLayoutFactory();
            mediator = new Mediator();
            layoutFactory.mediator = mediator;
            mediator.circleList = new CircularLinkedList(layoutFactory);
            mediator.hashTable = new OBROVEL.HashTable.HashTable();
            mediator.treeList = new OBROVEL.TreeList.TreeLinkedList();
            mediator.resultHandler = resultHandler;
            mediator.Init(10);
            Assert.AreEqual(true, mediator.BeginProcess());  
            mediator.Release();
        }

        //初始局面要走40步的局面
        [Test]
        public void FortyStepsTest()
        {
            layoutFactory = new FortyStepsLayoutFactory();
            mediator = new Mediator();
            layoutFactory.mediator = mediator;
            mediator.circleList = new CircularLinkedList(layoutFactory);
            mediator.hashTable = new OBROVEL.HashTable.HashTable();
            mediator.treeList = new OBROVEL.TreeList.TreeLinkedList();
            mediator.resultHandler = resultHandler;
            mediator.Init(1000);
            Assert.AreEqual(true, mediator.BeginProcess());  
            mediator.Release();
        }

        /// <summary>
        /// Uses the same LayoutFactory position that LayoutTest.ToInt64Test encodes.
        /// </summary>
        [Test]
        public void NormalLayoutTest()
        {
            layoutFactory = new LayoutFactory();
            mediator = new Mediator();
            layoutFactory.mediator = mediator;
            mediator.circleList = new CircularLinkedList(layoutFactory);
            mediator.hashTable = new OBROVEL.HashTable.HashTable();
            mediator.treeList = new OBROVEL.TreeList.TreeLinkedList();
            mediator.resultHandler = resultHandler;
            mediator.Init(1100);
            Assert.AreEqual(true, mediator.BeginProcess());  
            mediator.Release();
        }

       /// <summary>
       /// TreeLinkedList is written unqualified here and resolves through the OBROVEL.TreeList
       /// using directive.
       /// </summary>
       [Test]
        public void ComplexLayoutTest()
        {
            layoutFactory = new ComplexLayoutFactory();
            mediator = new Mediator();
            layoutFactory.mediator = mediator;
            mediator.circleList = new CircularLinkedList(layoutFactory);
            mediator.hashTable = new OBROVEL.HashTable.HashTable();
            mediator.treeList = new TreeLinkedList();
            mediator.resultHandler = resultHandler;
            mediator.Init(1100);
            Assert.AreEqual(true, mediator.BeginProcess());  
            mediator.Release();
       }

        #endregion
        //简单结果输出句柄
        ResultHandler resultHandler = new ResultHandler();

        /// <summary>
        /// Declared as the interface, so each test can plug in any AbstractLayoutFactory subclass.
        /// The code here calls only its mediator setter, and CircularLinkedList is handed the whole
        /// factory.
        /// </summary>
        OBROVEL.Core.ILayoutFactory layoutFactory;
        
        /// <summary>
        /// Replaced by a fresh Mediator in every test. Across tests, only the shared resultHandler
        /// instance carries over.
        /// </summary>
        OBROVEL.Core.Mediator mediator;   

        /// <summary>
        /// Left empty, because each test builds and releases its own objects.
        /// </summary>
        [SetUp]
        public void Init()
        {
          
        }
    }
    
     /// <summary>
    ///  对华容道程序中的布局对象进行单元测试
    /// </summary>
   [TestFixture]
   public class LayoutTest
    {

        //构型编码测试
        [Test]
        public void ToInt64Test()
        {
            // ToInt64 must reproduce the asserted constant exactly for this factory's position.
            // Changing either LayoutFactory or the encoding will break the assert.
            layoutFactory = new LayoutFactory();
            OBROVEL.Core.Layout l = layoutFactory.Create();
            //8字节64位转换测试
            long int64 = l.ToInt64();
            Assert.AreEqual(577606461035643914, int64);
            //HashCode测试
            int hashCode = l.GetHashCode();
            //输出
            System.Console.WriteLine("Int64 layout: {0}",int64);
            // Prints eight groups of eight bits separated by dashes, so the encoding can be
            // inspected byte by byte.
            System.Console.WriteLine(ByteArrayToBinaryString(BitConverter.GetBytes(int64)));
            // Passing -1 matches no cell index from 0 to 19, so no piece is bracketed.
            OBROVEL_Helper.ShowLayout(int64, -1);
            System.Console.WriteLine("HashCode: {0}", hashCode);
        }

        //二进制编码格式化转换
        public string ByteArrayToBinaryString(byte[] buff)
        {
            System.Text.StringBuilder binaryString = new System.Text.StringBuilder(buff.Length);
            // Walks the bytes from last to first. BitConverter.GetBytes gives the low byte first
            // on little-endian machines, so on those machines the string starts with the most
            // significant byte.
            for (int i = buff.Length - 1; i >= 0; i--)
            {
                binaryString.Append(ByteToBinary(buff[i])+"-");
            }
            // Removes the dash left after the last group. This relies on the array having at least
            // one byte.
            binaryString.Remove(binaryString.Length - 1, 1);
            return binaryString.ToString();
        }

        //十进制到二进制的转换算法
        private static string ByteToBinary(byte b)
        {
            int n = b;
            string bin = "";
            while (n >= 2)
            {
                bin= (n % 2)+  bin;
                n = n / 2;
            }
            // Worked example with b = 5. The loop yields "01" with n = 1, which gives "00000000" +
            // "1" + "01". The last eight characters are then "00000101".
            bin = "00000000" + n + bin;

            // The eight zeros in front guarantee at least eight characters, even for b = 0.
            // Keeping only the last eight pads every byte to a fixed width.
            return bin.Substring(bin.Length - 8);
        }

        OBROVEL.Core.ILayoutFactory layoutFactory;

        [SetUp]
        public void Init()
        {
         
        }
    }

    /// <summary>
    /// Builds a small TreeLinkedList by hand from ChessSteps whose layout and position equal their
    /// own index. The asserted steps therefore show which node each value came from.
    /// </summary>
    [TestFixture]
    public class TreeListTest
    {

        [Test]
        public void FiveNodesTest()
        {
            //初始化数据
            Prepare();
            //追溯结果
            steps = t.TraceResult(s5);
            // Each returned step pairs a layout with the move and piece taken from the next node.
            // The last step carries the final layout, MoveMethod.Nothingness and position -1.
            Assert.AreEqual(3, steps.Length);
            //验证结果数据的顺序
            Assert.AreEqual(1, steps[0].layout);
            // chessmanPosition keeps the column in its low three bits, the same way ResultHandler
            // reads it, so % 8 compares only the column.
            Assert.AreEqual(2, steps[0].chessmanPosition % 8);
            Assert.AreEqual(MoveMethod.Down, steps[0].moveMethod);            
            
            Assert.AreEqual(2, steps[1].layout);
            Assert.AreEqual(5, steps[1].chessmanPosition % 8);
            Assert.AreEqual(MoveMethod.Left, steps[1].moveMethod);
            
            Assert.AreEqual(5, steps[2].layout);
            // In C#, the remainder takes the sign of the dividend, so a position of -1 still gives
            // -1 % 8 == -1.
            Assert.AreEqual(-1, steps[2].chessmanPosition % 8);
            Assert.AreEqual(MoveMethod.Nothingness, steps[2].moveMethod);

            //释放变量
            ReleaseAll();
        }

        //改变当前点之后的寻找路径的算法测试
        [Test]
        public void SixNodesTest()
        {
            //初始化数据
            Prepare();
            //移动指针
            t.MoveCurrentToNext();
            // Prepare already advanced the current node once. These two extra moves are expected
            // to make s4 the node that s6 attaches to. The asserted chain is 1, 2, 4, 6.
            t.MoveCurrentToNext();
            //追溯结果
            steps = t.TraceResult(s6);
            // Four steps, because the chain runs through four nodes. Each step takes its layout
            // from one node and its move and position from the next node.
            Assert.AreEqual(4, steps.Length);

            //验证结果数据的顺序
            Assert.AreEqual(1, steps[0].layout);
            Assert.AreEqual(2, steps[0].chessmanPosition % 8);
            Assert.AreEqual(MoveMethod.Down, steps[0].moveMethod);

            Assert.AreEqual(2, steps[1].layout);
            Assert.AreEqual(4, steps[1].chessmanPosition % 8);
            Assert.AreEqual(MoveMethod.Turning, steps[1].moveMethod);

            Assert.AreEqual(4, steps[2].layout);
            Assert.AreEqual(6, steps[2].chessmanPosition % 8);
            Assert.AreEqual(MoveMethod.Right, steps[2].moveMethod);

            Assert.AreEqual(6, steps[3].layout);
            Assert.AreEqual(-1, steps[3].chessmanPosition % 8);
            Assert.AreEqual(MoveMethod.Nothingness, steps[3].moveMethod);
            //释放变量
            ReleaseAll();
        }

        /// <summary>
        /// NUnit runs every test of a fixture on one instance, so field t would otherwise still
        /// hold the previous test's nodes.
        /// </summary>
        private void ReleaseAll()
        {
            t.ClearAll();
            steps = null;
        }

        /// <summary>
        /// s5 and s6 are never inserted here. Each test passes one of them to TraceResult as the
        /// final step.
        /// </summary>
        private void Prepare()
        {
            //初始化数据
            s1 = new OBROVEL.Core.ChessStep();
            s1.moveMethod = MoveMethod.Nothingness;
            s1.chessmanPosition = 1;
            s1.layout = 1;
            s2 = new OBROVEL.Core.ChessStep();
            s2.moveMethod = MoveMethod.Down;
            s2.chessmanPosition = 2;
            s2.layout = 2;
            s3 = new OBROVEL.Core.ChessStep();
            s3.moveMethod = MoveMethod.Up;
            s3.chessmanPosition = 3;
            s3.layout = 3;
            s4 = new OBROVEL.Core.ChessStep();
            s4.moveMethod = MoveMethod.Turning;
            s4.chessmanPosition = 4;
            s4.layout = 4;
            s5 = new OBROVEL.Core.ChessStep();
            s5.moveMethod = MoveMethod.Left;
            s5.chessmanPosition = 5;
            s5.layout = 5;
            s6 = new OBROVEL.Core.ChessStep();
            s6.moveMethod = MoveMethod.Right;
            s6.chessmanPosition = 6;
            s6.layout = 6;
            //模拟产生结果
            t.insertNode(s1);
            t.insertNode(s2);
            t.insertNode(s3);
            // The tests expect both traces to pass through s2 before reaching the later nodes.
            // This single move is what places s4 after s2 rather than after s1.
            t.MoveCurrentToNext();
            t.insertNode(s4);
        }

        /// <summary>
        /// Created once per fixture instance and emptied by ReleaseAll after each test.
        /// </summary>
        TreeLinkedList t = new TreeLinkedList();       

        OBROVEL.Core.ChessStep s1,s2,s3,s4,s5,s6;

        OBROVEL.Core.ChessStep[] steps;
        
        [SetUp]
        public void Init()
        {           
         
        }        

    }

    /// <summary>
    /// Turns a packed layout into a bordered text board and highlights one cell.
    /// </summary>
    public class OBROVEL_Helper
    {
        /// <summary>
        /// 打印出棋盘,标注出棋子
        /// </summary>
        public static void ShowLayout(long n, int p)
        {
            // Both grids are indexed [x, y] (column, row). The print loop depends on this order.
            string[,] mapScreen = new string[4, 5];
            // Written by the Mark methods alongside the screen grid. GetNextPosition reads it to
            // find an unoccupied cell.
            int[,] mapMark = new int[4, 5];

            //打印专用变量
            string[] MapLine = new string[5]{"+---+---+---+---+",
										  "+---+---+---+---+",
										  "+---+---+---+---+",
										  "+---+---+---+---+",
										  "+---+---+---+---+"};
            // Character x of row y is printed right after cell x, and index 3 is the right border.
            // Both arrays are rebuilt on each call because the Mark methods replace their entries.
            string[] MapSplitLine = new string[5] { "||||",
											  "||||",
											  "||||",
											  "||||",
											  "||||"};

            //局面编码专用变量
            long maskNumber = 7; //0000000000000111

            //初始化显示区域
            for (int ShowX = 0; ShowX < 4; ShowX++)
            {
                for (int ShowY = 0; ShowY < 5; ShowY++)
                {
                    mapScreen[ShowX, ShowY] = "   ";
                }
            }
            // Each of the 20 cells takes three bits, and cell i is at x = i % 4, y = i / 4. For
            // example, i = 6 gives x = 2 and y = 1, masked with 7 << 18 and shifted back by 18.
            // Bits 60 to 63 are never read.
            for (int i = 0; i < 20; i++)
            {
                long mask = maskNumber << (i * 3);
                int type = (int)((n & mask) >> (i * 3));
                int x = i % 4;
                int y = i / 4;
                string left, right;
                // Only the cell whose index equals p is drawn in brackets. ResultHandler computes
                // p as x + 4y.
                if (i == p)
                {
                    left = "(";
                    right = ")";
                }
                else
                {
                    left = " ";
                    right = " ";
                }
                // Code 0 draws nothing. Codes 1 to 4 draw a 2×2 G, a vertical V, a horizontal H
                // and a single S. Each nonzero code is treated as a piece's top-left cell, so any
                // code for a cell the piece covers would be drawn as a new piece.
                switch (type)
                {
                    case 0:
                        break;
                    case 1:
                        {
                            MarkGPosition(x, y, mapScreen, mapMark, left + "G" + right, MapLine, MapSplitLine);
                        }
                        break;
                    case 2:
                        {
                            MarkVPosition(x, y, mapScreen, mapMark, left + "V" + right, MapLine, MapSplitLine);
                        }
                        break;
                    case 3:
                        {
                            MarkHPosition(x, y, mapScreen, mapMark, left + "H" + right, MapLine, MapSplitLine);
                        }
                        break;
                    case 4:
                        {
                            MarkSPosition(x, y, mapScreen, mapMark, left + "S" + right, MapLine, MapSplitLine);
                        }
                        break;
                }
            }
            // This is the top border. Each row then prints its left bar, and every cell is
            // followed by its split character.
            System.Console.WriteLine("+---+---+---+---+");
            for (int i = 0; i < 5; i++)
            {
                System.Console.Write("|");
                for (int i2 = 0; i2 < 4; i2++)
                {
                    // Each cell string is three characters wide: a marker or space, the letter,
                    // then a marker or space. This matches the three dashes of each MapLine
                    // segment.
                    System.Console.Write(mapScreen[i2, i] + MapSplitLine[i].Substring(i2, 1));
                }
                // The border under row i is printed after the row. A piece spanning rows i and i+1
                // has blanked its segment here.
                System.Console.WriteLine("\n" + MapLine[i]);
            }
        }

        /// <summary>
        /// Same algorithm as LayoutTest's instance copy, exposed as a static method for the helper.
        /// </summary>
        public static string ByteArrayToBinaryString(byte[] buff)
        {
            System.Text.StringBuilder binaryString = new System.Text.StringBuilder(buff.Length);
            for (int i = buff.Length - 1; i >= 0; i--)
            {
                binaryString.Append(ByteToBinary(buff[i]) + "-");
            }
            binaryString.Remove(binaryString.Length - 1, 1);
            return binaryString.ToString();
        }

        //十进制到二进制的转换算法
        private static string ByteToBinary(byte b)
        {
            int n = b;
            string bin = "";
            while (n >= 2)
            {
                bin = (n % 2) + bin;
                n = n / 2;
            }
            bin = "00000000" + n + bin;

            return bin.Substring(bin.Length - 8);
        }

        /// <summary>
        /// For x = 1, line[y].Remove(5, 7) drops "---+---" under columns 1 and 2, which opens the
        /// block between rows y and y+1. Clearing split[y][x] and split[y+1][x] removes the bar
        /// between columns x and x+1 in both rows.
        /// </summary>
        static void MarkGPosition(int x, int y, string[,] map, int[,] mark, string c, string[] line, string[] split)
        {
            map[x, y] = c;
            map[x + 1, y + 1] = c;
            map[x + 1, y] = c;
            map[x, y + 1] = c;
            mark[x, y] = 1;
            mark[x + 1, y + 1] = 1;
            mark[x + 1, y] = 1;
            mark[x, y + 1] = 1;
            // String Remove and Insert return new strings, so the result must be stored back into
            // the array entry.
            string temp = line[y].Remove(4 * x + 1, 7);
            line[y] = temp.Insert(4 * x + 1, "       ");
            temp = split[y].Remove(x, 1);
            split[y] = temp.Insert(x, " ");
            temp = split[y + 1].Remove(x, 1);
            split[y + 1] = temp.Insert(x, " ");
        }
        /// <summary>
        /// Only the bar after column x in row y is cleared. The borders above and below stay
        /// intact.
        /// </summary>
        static void MarkHPosition(int x, int y, string[,] map, int[,] mark, string c, string[] line, string[] split)
        {
            map[x, y] = c;
            map[x + 1, y] = c;
            mark[x, y] = 1;
            mark[x + 1, y] = 1;

            string temp = split[y].Remove(x, 1);
            split[y] = temp.Insert(x, " ");
        }

        /// <summary>
        /// Only the three-dash segment under cell (x, y) is blanked, which joins rows y and y+1 in
        /// column x.
        /// </summary>
        static void MarkVPosition(int x, int y, string[,] map, int[,] mark, string c, string[] line, string[] split)
        {
            map[x, y] = c;
            map[x, y + 1] = c;
            mark[x, y] = 1;
            mark[x, y + 1] = 1;
            string temp = line[y].Remove(4 * x + 1, 3);
            line[y] = temp.Insert(4 * x + 1, "   ");
        }
        /// <summary>
        /// A single cell needs no border changes.
        /// </summary>
        static void MarkSPosition(int x, int y, string[,] map, int[,] mark, string c, string[] line, string[] split)
        {
            map[x, y] = c;
            mark[x, y] = 1;
        }
        static void MarkBPosition(int x, int y, string[,] map, int[,] mark, string c, string[] line, string[] split)
        {
            map[x, y] = c;
            mark[x, y] = 1;
        }
        /// <summary>
        /// Scans row by row, left to right, and returns the first cell whose mark is still 0. If
        /// every cell is marked, x and y keep their incoming values.
        /// </summary>
        static void GetNextPosition(ref int x, ref int y, int[,] mark)
        {
            for (int i = 0; i < 5; i++)
            {
                for (int i2 = 0; i2 < 4; i2++)
                {
                    if (mark[i2, i] == 0)
                    {
                        x = i2;
                        y = i;
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 初始布局工厂基类 
    /// </summary>
    public abstract class AbstractLayoutFactory : ILayoutFactory
    {        
        //强制实现工厂方法创建产品
        public abstract OBROVEL.Core.Layout Create();

        //mediator变更之后才能执行创建操作
        public Mediator mediator { set { _mediator = value; } }
        //中介
        protected Mediator _mediator;

        /// <summary>
        /// Protected, so only subclasses construct factories.
        /// </summary>
        protected AbstractLayoutFactory() { }

    }

    /// <summary>
    /// Each factory places one G, five two-cell pieces and four soldiers, covering 18 of the 20
    /// cells. Reading each pair as (column, row), the two cells left over match the BlankPosition
    /// arguments.
    /// </summary>
    public class TwoStepsLayoutFactory : AbstractLayoutFactory
    {
        public override OBROVEL.Core.Layout Create()
        {
            OBROVEL.Core.Layout l = new OBROVEL.Core.Layout();

            // The cells left empty by the pieces below are (0,4) and (2,4).
            l.blankPosition = new OBROVEL.Core.BlankPosition(0, 4, 2, 4);
            l.mediator = _mediator;

            //创建棋子   
            l.chessmen[0] = new VChessman(0, 0);
            l.chessmen[1] = new General(1, 2);
            l.chessmen[2] = new VChessman(3, 0);
            l.chessmen[3] = new VChessman(0, 2);
            l.chessmen[4] = new HChessman(1, 0);
            l.chessmen[5] = new VChessman(3, 2);
            l.chessmen[6] = new Soldier(1, 1);
            l.chessmen[7] = new Soldier(2, 1);
            l.chessmen[8] = new Soldier(1, 4);
            l.chessmen[9] = new Soldier(3, 4);
            return l;
        }
    }

    public class FiveStepsLayoutFactory : AbstractLayoutFactory
    {
        public override OBROVEL.Core.Layout Create()
        {
            OBROVEL.Core.Layout l = new OBROVEL.Core.Layout();
            // The two empty cells are (0,2) and (1,2), directly under the V pieces in columns 0
            // and 1.
            l.blankPosition = new OBROVEL.Core.BlankPosition(0, 2, 1, 2);
            l.mediator = _mediator;
            //创建棋子   
            l.chessmen[0] = new VChessman(0, 0);

            // The slots are filled out of index order, but all ten slots from 0 to 9 end up
            // assigned.
            l.chessmen[2] = new VChessman(1, 0);
            l.chessmen[3] = new VChessman(2, 0);

            l.chessmen[5] = new VChessman(3, 0);

            l.chessmen[1] = new General(0, 3);
            l.chessmen[4] = new HChessman(2, 3);

            l.chessmen[6] = new Soldier(2, 2);
            l.chessmen[7] = new Soldier(3, 2);

            l.chessmen[8] = new Soldier(2, 4);
            l.chessmen[9] = new Soldier(3, 4);
            return l;
        }
    }

    public class FortyStepsLayoutFactory : AbstractLayoutFactory
    {
        public override OBROVEL.Core.Layout Create()
        {
            OBROVEL.Core.Layout l = new OBROVEL.Core.Layout();
            // The two empty cells are (0,4) and (3,4), in the bottom corners.
            l.blankPosition = new OBROVEL.Core.BlankPosition(0, 4, 3, 4);
            l.mediator = _mediator;
            //创建棋子   
            l.chessmen[0] = new VChessman(0, 2);
            l.chessmen[1] = new General(1, 0);
            l.chessmen[2] = new VChessman(1, 2);
            l.chessmen[3] = new HChessman(2, 2);
            l.chessmen[4] = new HChessman(2, 3);
            l.chessmen[5] = new HChessman(1, 4);
            l.chessmen[6] = new Soldier(0, 0);
            l.chessmen[7] = new Soldier(0, 1);
            l.chessmen[8] = new Soldier(3, 0);
            l.chessmen[9] = new Soldier(3, 1);
            return l;
        }
    }

    public class NoAnswerLayoutFactory : AbstractLayoutFactory
    {
        public override OBROVEL.Core.Layout Create()
        {
            OBROVEL.Core.Layout l = new OBROVEL.Core.Layout();
            // The two empty cells are (3,0) and (3,3), both in the right column.
            l.blankPosition = new OBROVEL.Core.BlankPosition(3, 0, 3, 3);
            l.mediator = _mediator;
            //创建棋子   
            l.chessmen[0] = new VChessman(2, 0);
            l.chessmen[1] = new General(0, 2);
            l.chessmen[2] = new VChessman(2, 3);
            l.chessmen[3] = new HChessman(0, 0);
            l.chessmen[4] = new HChessman(2, 2);
            l.chessmen[5] = new HChessman(0, 4);
            l.chessmen[6] = new Soldier(0, 1);
            l.chessmen[7] = new Soldier(1, 1);
            l.chessmen[8] = new Soldier(3, 1);
            l.chessmen[9] = new Soldier(3, 4);
            return l;
        }
    }

    public class LayoutFactory : AbstractLayoutFactory
    {
        public override OBROVEL.Core.Layout Create()
        {
            OBROVEL.Core.Layout l = new Layout();
            // The two empty cells are (1,4) and (2,4), in the bottom row between the soldiers.
            l.blankPosition = new OBROVEL.Core.BlankPosition(1, 4, 2, 4);
            l.mediator = _mediator;
            //创建棋子   
            l.chessmen[0] = new VChessman(0, 0);
            l.chessmen[1] = new General(1, 0);
            l.chessmen[2] = new VChessman(3, 0);
            l.chessmen[3] = new VChessman(0, 2);
            l.chessmen[4] = new HChessman(1, 2);
            l.chessmen[5] = new VChessman(3, 2);
            l.chessmen[6] = new Soldier(0, 4);
            l.chessmen[7] = new Soldier(1, 3);
            l.chessmen[8] = new Soldier(2, 3);
            l.chessmen[9] = new Soldier(3, 4);

            return l;
        }
    }

    public class ComplexLayoutFactory : AbstractLayoutFactory
    {
        public override OBROVEL.Core.Layout Create()
        {
            OBROVEL.Core.Layout l = new Layout();
            // The two empty cells are (2,2) and (2,3), stacked vertically in column 2.
            l.blankPosition = new OBROVEL.Core.BlankPosition(2, 2, 2, 3);
            l.mediator = _mediator;
            //创建棋子   
            l.chessmen[0] = new VChessman(0, 1);
            l.chessmen[1] = new General(1, 0);
            l.chessmen[2] = new VChessman(3, 1);
            l.chessmen[3] = new VChessman(1, 2);
            l.chessmen[4] = new HChessman(0, 4);
            l.chessmen[5] = new HChessman(2, 4);
            l.chessmen[6] = new Soldier(0, 0);
            l.chessmen[7] = new Soldier(3, 0);
            l.chessmen[8] = new Soldier(0, 3);
            l.chessmen[9] = new Soldier(3, 3);
            return l;
        }
    }

    //简单结果输出句柄
    public class ResultHandler : IResultHandler
    {
        //处理结果数据
        public void HandleResult(ChessStep[] steps)
        {
            int x, y, p;
            // Stops before the last step, because the last step carries the final layout with no
            // move. That layout is printed separately below.
            for (int i = 0; i < steps.Length - 1; i++)
            {
                System.Console.WriteLine("{0} :", i + 1);
                // Unpacks the position as x = pos % 8 and y = pos / 8. For example, 10 gives
                // (2,1), so p = 2 + 1 × 4 = 6, the cell index ShowLayout uses.
                x = steps[i].chessmanPosition % 8;
                y = steps[i].chessmanPosition / 8;
                p = x + y * 4;

                OBROVEL_Helper.ShowLayout(steps[i].layout, p);
                System.Console.WriteLine("Move ({0},{1}) {2}", x, y, steps[i].moveMethod);
                System.Console.WriteLine();
            }
            System.Console.WriteLine("Got the Answer!");
            // Needs at least one step, and the final board is drawn without a highlight.
            OBROVEL_Helper.ShowLayout(steps[steps.Length - 1].layout, -1);
        }

        //处理已经进行的回合数
        public void HandleInfo(int currentStep) {}

    }
