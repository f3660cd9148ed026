using OBROVEL.Core;

namespace OBROVEL.CircularList
{
    /// <summary>
    /// Ring of layouts made by the factory. The breadth-first queue runs from the layout being
    /// expanded to the last kept one; the nodes behind it are handed out again.
    /// </summary>
    public class CircularLinkedList : ICircularList
    {
        protected class Node
        {
            public Layout layout;

            public Node link;
        }

        private ILayoutFactory _factory;

        private Mediator _mediator;

        private Node _head = null;     // the layout being expanded

        private Node _tail = null;     // the last kept layout

        private bool _stop = false;

        public CircularLinkedList(ILayoutFactory factory)
        {
            _factory = factory;
        }

        public Mediator mediator
        {
            set { _mediator = value; }
        }

        public void ClearAll()
        {
            _head = null;
            _tail = null;
        }

        // The new node follows the last kept layout, so it is the next one handed out.
        public void insertNode()
        {
            Node temp = new Node();
            temp.layout = _factory.Create();
            if (_tail == null)
            {
                temp.link = temp;
                _tail = temp;
            }
            else
            {
                temp.link = _tail.link;
                _tail.link = temp;
            }
        }

        public ChessStep Initialize()
        {
            if (_tail == null)
            {
                insertNode();
            }
            _head = _tail;
            _stop = false;
            ChessStep step = new ChessStep();
            step.layout = _head.layout.ToInt64();
            return step;
        }

        public Layout AllocateLayout()
        {
            // A full ring grows, so a layout not yet expanded is never overwritten.
            if (_tail.link == _head)
            {
                insertNode();
            }
            return _tail.link.layout;
        }

        public void ConfirmAllocation()
        {
            _tail = _tail.link;
        }

        public bool BeginProcess()
        {
            int round = 1;
            Node roundEnd = _tail;
            while (!_stop)
            {
                _head.layout.CheckAvailableSteps();
                if (_stop)
                {
                    break;
                }
                if (_head == roundEnd)
                {
                    _mediator.HandleInfo(round++);
                    roundEnd = _tail;
                }
                if (_head == _tail)
                {
                    return false;
                }
                _head = _head.link;
                _mediator.MoveCurrentToNext();
            }
            return true;
        }

        public void Stop()
        {
            _stop = true;
        }
    }
}
