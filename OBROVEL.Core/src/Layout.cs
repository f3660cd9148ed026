/*
 * Holds one arrangement of ten pieces and the blank pair, produces its follow-on layouts and
 * encodes a layout as a 64-bit key. Each reported move becomes a layout taken from the mediator
 * and is encoded. It goes to Mediator.Finished if the General reached the goal, and to
 * Mediator.CheckStep otherwise.
 */
namespace OBROVEL.Core
{
    /// <summary>
    /// Layout是一个布局，即活动棋子在棋盘上的排列。 
    /// </summary>
    public class Layout
    {
		#region fields
		Chessman[] _chessmen = new Chessman[10];
		Mediator   _mediator;
		BlankPosition _blankPosition;

		bool _gotTheAnswer = false ;
		/// <summary>
		/// Index of the piece being asked for moves; the callback reads it to learn which piece
		/// moved, so callbacks must arrive during that piece's call.
		/// </summary>
		int _current = 0;
		#endregion

		#region properties
    	public void CheckAvailableSteps()
    	{
    		CallBackDelegate _callback = new CallBackDelegate(EncapsulateChessStep);

    		_current = 0;
    		while( _current<10 )
    		{
    			_chessmen[_current].CheckAvailableSteps(_blankPosition,_callback);
    			_current++;
    		}
    	}
		private void EncapsulateChessStep(int newPosition,
			BlankPosition newBlankPosition,MoveMethod mm)
		{
			if( _gotTheAnswer ) return;

			Layout layout = _mediator.AllocateLayout();

			int i;
			// Only positions are written, so the new layout's piece at each index must already be
			// of the same kind for ToInt64 to be right.
			for( i=0;i<10;i++)
			{
				if( i == _current ) 
				{
					layout.chessmen[i].position = newPosition;
				}
				else
				{
					layout.chessmen[i].position = this.chessmen[i].position;
				}
			}
			layout.blankPosition = newBlankPosition;

			ChessStep cStep = new ChessStep();
			// 提供序列化用，减少内存消耗 
			cStep.layout = layout.ToInt64();
			// The moved piece's cell before the move, since this layout is unchanged.
			cStep.chessmanPosition = this.chessmen[_current].position;
			cStep.moveMethod = mm;

		    if( layout.IsFinished )
			{
				_gotTheAnswer = true;
				_mediator.Finished(cStep);
			}
			else
			{
				_mediator.CheckStep(cStep);
			}
		}

        /// <summary>
        /// 将布局转化为64位整型。
		/// 有20个格子，每个格子中的实体用码表示，码数为0～7需3个bit保存。
        /// 每一种布局都只可转化出唯一一个64位的整型，反之同理。
        /// </summary>
        /// <returns></returns>
		public long ToInt64()
		{
			long _layout = 0;
			long type,cell;
			for(int i=0;i<10;i++)
			{
				type = (int)_chessmen[i].chessmanType;
				// Turns y*8+x into the compact index y*4+x; for example 25 becomes 13, so a
				// General there adds 1<<39.
				cell = _chessmen[i].position - ((_chessmen[i].position)/8)*4;
				_layout += type<<((int)(3*cell));
			}

			return _layout;
		}

        /// <summary>
        /// 判断到达目的地
        /// </summary>
        /// <returns></returns>
		public bool IsFinished
		{
			get
			{
				for( int i=0;i<10;i++)
				{
					if( _chessmen[i].chessmanType == ChessmanType.General 
						&& _chessmen[i].position == 25)
						// position = 3*8+1 (1,3)
						return true;
				}

				return false;
			}
		}

		public Chessman[] chessmen
		{
			get {return _chessmen; }
			set {_chessmen = value; }
		}
		public BlankPosition blankPosition
		{
			get { return _blankPosition; }
			set { _blankPosition = value; }
		}
		public Mediator mediator
		{
			set {_mediator = value; }
		}
		#endregion
    }
}
