/*
 * Tests join a Mediator to a CircularLinkedList, the hash table, the tree list and a result
 * handler in the same order MainForm.Solve uses. They then run the search and check what comes
 * back. RecordingResultHandler keeps the step array and every round number it is given. It can
 * also call Stop on the mediator when a chosen round arrives, which ends the search early.
 */
using System;
using System.Collections.Generic;
using System.IO;
using OBROVEL.CircularList;
using OBROVEL.Core;
using NUnit.Framework;

    /// <summary>
    ///  Runs the solver joined as FrameWorkTest joins it and checks what it hands out
    /// </summary>
    [TestFixture]
    public class MediatorTest
    {
        //Init(1) leaves a ring of one node, so it must grow while the board is solved
        [Test]
        public void TwoStepsResultTest()
        {
            // The handler comes from the SetUp method below, so each test starts with no steps and
            // an empty round list.
            Mediator mediator = Join(new TwoStepsLayoutFactory(), 1, handler);
            Assert.AreEqual(true, mediator.BeginProcess());
            mediator.Release();

            Assert.AreEqual(3, handler.steps.Length);
            Assert.AreEqual(new TwoStepsLayoutFactory().Create().ToInt64(), handler.steps[0].layout);
            // A position is stored as y * 8 + x, so 4 * 8 + 1 is column 1, row 4, which the
            // console prints as "Move (1,4)".
            Assert.AreEqual(4 * 8 + 1, handler.steps[0].chessmanPosition);
            Assert.AreEqual(MoveMethod.Left, handler.steps[0].moveMethod);
            Assert.AreEqual(2 * 8 + 1, handler.steps[1].chessmanPosition);
            Assert.AreEqual(MoveMethod.Down, handler.steps[1].moveMethod);
            // The last entry is the solved board itself: it has no piece (-1) and no move.
            Assert.AreEqual(-1, handler.steps[2].chessmanPosition);
            Assert.AreEqual(MoveMethod.Nothingness, handler.steps[2].moveMethod);
            //the round in which the answer was found is not finished
            Assert.AreEqual(new int[] { 1 }, handler.rounds);
        }

        [Test]
        public void StopAtRoundThreeTest()
        {
            // Rounds are reported from 1, so the default of 0 never matches and only this test
            // stops the search.
            handler.stopAtRound = 3;
            Mediator mediator = Join(new LayoutFactory(), 100, handler);
            // This is set after Join because HandleInfo needs the mediator to call Stop. Tests
            // that leave stopAtRound at 0 never reach that call.
            handler.mediator = mediator;
            mediator.BeginProcess();
            mediator.Release();

            // Stopping before an answer means HandleResult is never called, so steps keeps its
            // null default.
            Assert.IsNull(handler.steps);
            Assert.AreEqual(new int[] { 1, 2, 3 }, handler.rounds);
        }

        //the console handler draws each step with the moving piece in parentheses
        [Test]
        public void ConsoleResultHandlerTest()
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // Console output is redirected, and the finally block puts the old writer back even if
            // solving throws.
            Console.SetOut(output);
            try
            {
                Mediator mediator = Join(new TwoStepsLayoutFactory(), 100, new ResultHandler());
                mediator.BeginProcess();
                mediator.Release();
            }
            finally
            {
                Console.SetOut(console);
            }
            // StringSplitOptions.None keeps the empty lines, so the indices below also count the
            // blank line between boards.
            string[] lines = output.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

            Assert.AreEqual("1 :", lines[0]);
            Assert.AreEqual("|   |(S)|   | S |", lines[10]);
            Assert.AreEqual("Move (1,4) Left", lines[12]);
            Assert.AreEqual("| V |(G) (G)| V |", lines[20]);
            Assert.AreEqual("Move (1,2) Down", lines[26]);
            Assert.AreEqual("Got the Answer!", lines[28]);
            Assert.AreEqual("+---+       +---+", lines[37]);
            Assert.AreEqual("| S | G   G | S |", lines[38]);
            // This checks that the helper writes the bytes from BitConverter in the order they are
            // returned, eight bits each, joined by hyphens.
            Assert.AreEqual("00001000-00000100-00010010-00000100-00011010-00000000-00000100-00001010",
                OBROVEL_Helper.ByteArrayToBinaryString(BitConverter.GetBytes(577606461035643914)));
        }

        /// <summary>
        /// Init(n) is called only after every collaborator is set, and the factory receives the
        /// mediator before the list is built with it.
        /// </summary>
        private static Mediator Join(AbstractLayoutFactory layoutFactory, int n, IResultHandler resultHandler)
        {
            Mediator mediator = new Mediator();
            layoutFactory.mediator = mediator;
            mediator.circleList = new CircularLinkedList(layoutFactory);
            mediator.hashTable = new OBROVEL.HashTable.HashTable();
            mediator.treeList = new OBROVEL.TreeList.TreeLinkedList();
            mediator.resultHandler = resultHandler;
            mediator.Init(n);
            return mediator;
        }

        RecordingResultHandler handler;

        [SetUp]
        public void Init()
        {
            handler = new RecordingResultHandler();
        }
    }

    //keeps what the mediator hands out, and stops the search at a given round
    public class RecordingResultHandler : IResultHandler
    {
        public ChessStep[] steps;
        public List<int> rounds = new List<int>();
        public int stopAtRound;
        public Mediator mediator;

        public void HandleResult(ChessStep[] steps)
        {
            this.steps = steps;
        }

        public void HandleInfo(int currentStep)
        {
            rounds.Add(currentStep);
            // The search is stopped from inside the round callback, so nothing after that round is
            // reported.
            if (currentStep == stopAtRound) mediator.Stop();
        }
    }
