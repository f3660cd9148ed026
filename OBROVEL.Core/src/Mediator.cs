/*
 * Connects the layout ring, the hash table of seen layouts, the step tree and the result handler;
 * the ring, tree and hash setters must be called before Init. Init seeds the ring with n nodes and
 * records the starting step in both tree and hash. CheckStep then keeps only layouts the hash has
 * not seen, and Finished stops the ring and passes the traced path to the handler.
 */
namespace OBROVEL.Core
{
	public class Mediator
	{
		IHashTable _hashTable;
		ICircularList _circleList;
		ITreeList _treeList;

		IResultHandler _resultHandler;

		public IHashTable hashTable
		{
			set {_hashTable = value; }
		}
		public ICircularList circleList
		{
			set {_circleList = value; }
		}
		public ITreeList treeList
		{
			set {_treeList = value; }
		}

		public IResultHandler resultHandler
		{
			set {_resultHandler = value; }
		}

		public void Init(int n)
		{
			for(int i=0;i<n;i++)
				_circleList.insertNode();
			ChessStep layout = _circleList.Initialize();
			_treeList.ClearAll();
			_hashTable.Release();
			_treeList.insertNode(layout);
			_hashTable.Insert(layout.layout);
			_circleList.mediator = this;
		}
		public void Release()
		{
			_circleList.ClearAll();
			_treeList.ClearAll();
			_hashTable.Release();
		}
		public void CheckStep(ChessStep cStep)
		{
			try{
			// Any exception here is caught and ignored, so that step is dropped.
			if(_hashTable.Insert(cStep.layout))
			{
				_circleList.ConfirmAllocation();
				_treeList.insertNode(cStep);
			}
			}catch{}
		}
		public Layout AllocateLayout()
		{
			return _circleList.AllocateLayout();
		}

        /// <summary>
        /// 找到答案
        /// </summary>
        /// <param name="cStep"></param>
		public void Finished(ChessStep cStep)
		{
			_circleList.Stop();
			ChessStep[] steps = _treeList.TraceResult(cStep);
			_resultHandler.HandleResult(steps);
		}
		public bool BeginProcess()
		{
			return _circleList.BeginProcess();
		}
		public void Stop()
		{
			_circleList.Stop();
		}
		public void MoveCurrentToNext()
		{
			_treeList.MoveCurrentToNext();
		}

		public void HandleInfo(int currentStep)
		{
			_resultHandler.HandleInfo(currentStep);
		}
	}
}
