/*
 * Computes the legal sliding moves of each piece kind on a board whose cells are numbered y*8+x,
 * so a row step is ±8 and a column step is ±1. The two empty cells are held as a BlankPosition
 * pair. Each piece kind tests the cells next to its own cells against that pair. For every move
 * that fits, it calls the supplied callback with the piece's new top-left cell, the new blank pair
 * and the move kind. The test helpers write their result into the shared _newPosition and
 * _newBlankPosition fields, so the callback must read them before the next helper overwrites them.
 */
namespace OBROVEL.Core
{
    /// <summary>
    /// 布局中的空白位置是固定的一横两个方格，不会是其它姿式，因此将这一横的两个位置
    /// 定义为结构，便于用值传递参数。
    /// </summary>
    public struct BlankPosition
    {
        /// <summary>
        /// IsBlank treats the two slots alike, but the move helpers keep slot identity: when one
        /// blank is used up, the freed cell is written into that same slot and the other slot is
        /// left as it was.
        /// </summary>
        public int Pos1;
        public int Pos2;

        /// <summary>
        /// Uses the same y*8+x numbering as Chessman, so blanks at (1,4) and (2,4) become 33 and
        /// 34.
        /// </summary>
        public BlankPosition(int x1,int y1,int x2,int y2)
        {
            Pos1 = y1*4*2+x1;
            Pos2 = y2*4*2+x2;
        }

        /// <summary>
        /// 传入某个棋子所在方格（位置），判断它是空白方格吗？
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public bool IsBlank(int position)
        {
            if (position == Pos1 ||
                position == Pos2) return true;
            return false;
        }
    }
	
    /// <summary>
    /// 活动棋子统称为Chessman
    /// </summary>
    public abstract class Chessman
    {
        #region fields
        protected int   _position; // 位置（最左上角方格的位置）
		/// <summary>
		/// Scratch result of the last successful CanMove test, -1 until one succeeds; every later
		/// successful test overwrites it, so it is only meaningful inside the callback that
		/// follows.
		/// </summary>
		protected int _newPosition=-1;
		/// <summary>
		/// Scratch blank pair written together with _newPosition; BlankPosition is a struct and is
		/// copied when passed to the callback, so later writes don't change a step already
		/// reported.
		/// </summary>
		protected BlankPosition _newBlankPosition = new BlankPosition();
        #endregion

        #region constructor
        /// <summary>
        /// The row stride is 8 although only columns 0..3 are used, so a ±1 column test off the
        /// left or right edge lands in columns 4..7 of a neighbouring row, which no blank built
        /// from valid coordinates occupies; for example (2,1) gives 10.
        /// </summary>
        public Chessman(int x,int y)
        {
            _position = y*4*2+x;
        }
        #endregion

        #region properties
        /// <summary>
        /// The setter lets Layout copy positions into the pieces of a layout taken from the
        /// mediator.
        /// </summary>
        public int position
        {
            get {return _position; }
            set { _position = value; }
        }
		public int newPosition
		{
			get { return _newPosition; }
		}
		public BlankPosition newBlankPosition
		{
			get{return _newBlankPosition;}
		}
    	/// <summary>
    	/// The base kind is Blank, whose code 0 adds nothing in Layout.ToInt64; each piece class
    	/// overrides it with its own code.
    	/// </summary>
    	public virtual ChessmanType chessmanType
    	{
    		get {return ChessmanType.Blank;}
    	}
    	#endregion
        /// <summary>
        /// 检查是否可走动，如果可以走动则调用回调函数。
        /// 因为每种棋子的可走动规则不一样，因此将方法设为抽象方法
        /// 交给子类实现
        /// </summary>
        public abstract void CheckAvailableSteps(BlankPosition _blankPosition,
            CallBackDelegate _callback);
    }

    /// <summary>
    /// 曹操（占2x2方格的大棋子）
    /// </summary>
    public class General:Chessman
    {
        /// <summary>
        /// Code 1 in the Layout.ToInt64 encoding.
        /// </summary>
        public override ChessmanType chessmanType
        {
            get { return ChessmanType.General; }
        }
        #region constructor
        public General(int x, int y)
            : base(x, y)
        {
            
        }
        #endregion
        #region private member functions
        /// <summary>
        /// The 2x2 piece covers p, p+1, p+8 and p+9. Moving up needs both cells above, p-8 and p-7,
        /// so it uses up both blanks, and the freed bottom row p+8, p+9 becomes the new pair; for
        /// example p=9 with blanks 1 and 2 moves to 1 and leaves blanks 17 and 18.
        /// </summary>
        private bool CanMoveUp(BlankPosition _blankPosition)
        {
            if (_blankPosition.IsBlank(_position-8)
                && _blankPosition.IsBlank(_position-7))
            {
                _newPosition = _position - 8;
				_newBlankPosition.Pos1 = _position+8;
				_newBlankPosition.Pos2 = _position+9;

                return true; // 可上移
            }

            return false; // 不能上移
        }
		/// <summary>
		/// Tests the row under the piece, p+16 and p+17; the top-left moves one row to p+8 and the
		/// top row p, p+1 is freed. For example p=17 with blanks 33 and 34 gives 25, the goal cell
		/// checked by Layout.IsFinished.
		/// </summary>
		private bool CanMoveDown(BlankPosition _blankPosition)
		{
			if( _blankPosition.IsBlank(_position+16) 
				&& _blankPosition.IsBlank(_position+17))
			{
				_newPosition = _position+8;
				_newBlankPosition.Pos1 = _position;
				_newBlankPosition.Pos2 = _position+1;

				return true; // 可下移
			}

			return false; // 不能下移
		}
		/// <summary>
		/// Needs the column left of both rows, p-1 and p+7; the piece moves to p-1 and its right
		/// column p+1, p+9 is freed.
		/// </summary>
		private bool CanMoveLeft(BlankPosition _blankPosition)
		{
			if( _blankPosition.IsBlank(_position-1)
				&& _blankPosition.IsBlank(_position+7) )
			{
				_newPosition = _position-1;
				_newBlankPosition.Pos1 = _position+1;
				_newBlankPosition.Pos2 = _position+9;

				return true; // 可左移
			}

			return false; // 不可左移
		}
		/// <summary>
		/// Needs the column right of both rows, p+2 and p+10; the piece moves to p+1 and its left
		/// column p, p+8 is freed.
		/// </summary>
		private bool CanMoveRight(BlankPosition _blankPosition)
		{
			if( _blankPosition.IsBlank(_position+2)
				&& _blankPosition.IsBlank(_position+10) )
			{
				_newPosition = _position + 1;
				_newBlankPosition.Pos1 = _position;
				_newBlankPosition.Pos2 = _position+8;

				return true; // 可右移
			}

			return false; // 不可右移
		}
        #endregion
		#region override functions
        /// <summary>
        /// Each test is reported before the next runs, because all four write the same scratch
        /// fields; with only two blank cells and each move needing both, at most one of the four
        /// can succeed.
        /// </summary>
        public override void CheckAvailableSteps(BlankPosition _blankPosition,
            CallBackDelegate _callback)
        {
            if (CanMoveUp(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Up);
            }

            if (CanMoveDown(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Down);
            }

            if (CanMoveLeft(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Left);
            }

            if (CanMoveRight(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Right);
            }
        }
		#endregion
    }

    /// <summary>
    /// 横置的棋子
    /// </summary>
    public class HChessman:Chessman
    {
        /// <summary>
        /// Code 3 in the Layout.ToInt64 encoding.
        /// </summary>
        public override ChessmanType chessmanType
        {
            get { return ChessmanType.HChessman; }
        }

        #region constructor
        public HChessman(int x, int y)
            : base(x, y)
        {
            
        }
        #endregion
        #region private member functions
        /// <summary>
        /// The 1x2 piece covers p and p+1. Moving up needs both cells above, p-8 and p-7, and frees
        /// both of its own cells; for example p=9 with blanks 1 and 2 moves to 1 and leaves blanks
        /// 9 and 10.
        /// </summary>
        private bool CanMoveUp(BlankPosition _blankPosition)
        {
            if (_blankPosition.IsBlank(_position - 8)
                && _blankPosition.IsBlank(_position - 7))
            {
                _newPosition = _position - 8;
                _newBlankPosition.Pos1 = _position;
                _newBlankPosition.Pos2 = _position + 1;

                return true; // 可上移
            }

            return false; // 不能上移
        }
        /// <summary>
        /// Needs both cells below, p+8 and p+9, and frees the piece's own two cells.
        /// </summary>
        private bool CanMoveDown(BlankPosition _blankPosition)
        {
            if (_blankPosition.IsBlank(_position + 8)
                && _blankPosition.IsBlank(_position + 9))
            {
                _newPosition = _position + 8;
                _newBlankPosition.Pos1 = _position;
                _newBlankPosition.Pos2 = _position + 1;

                return true; // 可下移
            }

            return false; // 不能下移
        }
        /// <summary>
        /// Only one blank is needed. The freed cell p+1 replaces whichever slot held p-1, and the
        /// other blank keeps its slot; for example p=10 with blanks (9, 20) matches Pos1, so the
        /// piece moves to 9 and the blanks become (11, 20).
        /// </summary>
        private bool CanMoveLeft(BlankPosition _blankPosition)
        {
            if (_blankPosition.IsBlank(_position - 1))
            {
                _newPosition = _position - 1;
                if (_blankPosition.Pos1 == _position - 1)
                {
                    _newBlankPosition.Pos1 = _position + 1;
                    _newBlankPosition.Pos2 = _blankPosition.Pos2;
                }
                else
                {
                    _newBlankPosition.Pos1 = _blankPosition.Pos1;
                    _newBlankPosition.Pos2 = _position + 1;
                }

                return true; // 可左移
            }

            return false; // 不可左移
        }
        /// <summary>
        /// Needs p+2, the cell past the right end. The piece moves to p+1 and its old left cell p
        /// takes the slot that held p+2; for example p=8 with blanks (3, 10) fails the Pos1 match,
        /// so the blanks become (3, 8).
        /// </summary>
        private bool CanMoveRight(BlankPosition _blankPosition)
        {
            if (_blankPosition.IsBlank(_position + 2))
            {
                _newPosition = _position + 1;
                if (_blankPosition.Pos1 == _position + 2)
                {
                    _newBlankPosition.Pos1 = _position;
                    _newBlankPosition.Pos2 = _blankPosition.Pos2;
                }
                else
                {
                    _newBlankPosition.Pos1 = _blankPosition.Pos1;
                    _newBlankPosition.Pos2 = _position;
                }

                return true; // 可右移
            }

            return false; // 不可右移
        }
        /// <summary>
        /// Needs both cells to the left, which also makes CanMoveLeft succeed, so one call reports
        /// both the one-cell and the two-cell slide.
        /// </summary>
        private bool CanMoveLeft2(BlankPosition _blankPosition)
        {
            if (_blankPosition.IsBlank(_position - 2)
                && _blankPosition.IsBlank(_position - 1))
            {
                _newPosition = _position-2;
                _newBlankPosition.Pos1 = _position;
                _newBlankPosition.Pos2 = _position + 1;

                return true; // 可左移2格
            }

            return false; // 不可左移2格
        }
        /// <summary>
        /// Needs p+2 and p+3 and moves the piece to p+2, freeing p and p+1; at x=1 the cell p+3 is
        /// column 4 and never blank, so the move can't run off the board.
        /// </summary>
        private bool CanMoveRight2(BlankPosition _blankPosition)
        {
            if (_blankPosition.IsBlank(_position + 2)
                && _blankPosition.IsBlank(_position + 3))
            {
                _newPosition = _position + 2;
                _newBlankPosition.Pos1 = _position;
                _newBlankPosition.Pos2 = _position + 1;
                return true; // 可右移2格
            }
            return false; // 不可右移2格
        }
        #endregion
        #region override functions
        /// <summary>
        /// No branch exits early, so one call can report Left together with Left2, or Right
        /// together with Right2, each read from the scratch fields right after its own test.
        /// </summary>
        public override void CheckAvailableSteps(BlankPosition _blankPosition,
            CallBackDelegate _callback)
        {
            if (CanMoveUp(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Up);
            }

            if (CanMoveDown(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Down);
            }

            if (CanMoveLeft(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Left);
            }

            if (CanMoveRight(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Right);
            }

            if (CanMoveLeft2(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Left2);
            }

            if (CanMoveRight2(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Right2);
            }
        }
        #endregion
    }

    /// <summary>
    /// 小棋子（象棋中的兵）
    /// </summary>
    public class Soldier:Chessman
    {
        #region constructor
        public Soldier(int x, int y)
            : base(x, y)
        {
            
        }
        #endregion
        #region private member functions
        /// <summary>
        /// The 1x1 piece needs only p-8 blank. The used-up slot is refilled with p by
        /// ResetNewBlankPosition1 or 2, so the other blank keeps its slot; for example p=17 with
        /// blanks (9, 30) gives new position 9 and blanks (17, 30).
        /// </summary>
        private bool CanMoveUp(BlankPosition _blankPosition)
        {
            if (_blankPosition.IsBlank(_position - 8))
            {
                _newPosition = _position-8;
                if (_blankPosition.Pos1 == _position - 8)
                {
                    ResetNewBlankPosition1(_blankPosition);
                }
                else
                {
                    ResetNewBlankPosition2(_blankPosition);
                }

                return true; // 可上移
            }

            return false; // 不能上移
        }
        /// <summary>
        /// Mirrors CanMoveUp with the cell below, p+8.
        /// </summary>
        private bool CanMoveDown(BlankPosition _blankPosition)
        {
            if (_blankPosition.IsBlank(_position + 8))
            {
                _newPosition = _position+8;
                if (_blankPosition.Pos1 == _position + 8)
                {
                    ResetNewBlankPosition1(_blankPosition);
                }
                else
                {
                    ResetNewBlankPosition2(_blankPosition);
                }

                return true; // 可下移
            }

            return false; // 不能下移
        }
        /// <summary>
        /// Same slot rule with p-1; at x=0 that cell is column 7 of the row above and is never
        /// blank.
        /// </summary>
        private bool CanMoveLeft(BlankPosition _blankPosition)
        {
            if (_blankPosition.IsBlank(_position - 1))
            {
                _newPosition = _position-1;
                if (_blankPosition.Pos1 == _position - 1)
                {
                    ResetNewBlankPosition1(_blankPosition);
                }
                else
                {
                    ResetNewBlankPosition2(_blankPosition);
                }

                return true; // 可左移
            }

            return false; // 不可左移
        }
        /// <summary>
        /// Same slot rule with p+1; at x=3 that cell is column 4 and is never blank.
        /// </summary>
        private bool CanMoveRight(BlankPosition _blankPosition)
        {
            if (_blankPosition.IsBlank(_position + 1))
            {
                _newPosition = _position+1;
                if (_blankPosition.Pos1 == _position + 1)
                {
                    ResetNewBlankPosition1(_blankPosition);
                }
                else
                {
                    ResetNewBlankPosition2(_blankPosition);
                }

                return true; // 可右移
            }

            return false; // 不可右移
        }
        /// <summary>
        /// Needs both blanks stacked above, p-8 and p-16. The piece jumps to p-16 and the new
        /// blanks are p and p-8; for example p=17 with blanks 9 and 1 gives new position 1 and
        /// blanks (17, 9).
        /// </summary>
        private bool CanMoveUp2(BlankPosition _blankPosition)
        {
            if (_blankPosition.IsBlank(_position - 8)
                && _blankPosition.IsBlank(_position - 16))
            {
                _newPosition = _position-16;
                _newBlankPosition.Pos1 = _position;
                _newBlankPosition.Pos2 = _position - 8;

                return true; // 可向上移动2格
            }

            return false; // 不可上移2格
        }
        /// <summary>
        /// Needs p+8 and p+16; the piece jumps to p+16 and leaves blanks p and p+8.
        /// </summary>
        private bool CanMoveDown2(BlankPosition _blankPosition)
        {
            if (_blankPosition.IsBlank(_position + 8)
                && _blankPosition.IsBlank(_position + 16))
            {
                _newPosition = _position + 16;
                _newBlankPosition.Pos1 = _position;
                _newBlankPosition.Pos2 = _position + 8;

                return true;
            }

            return false;
        }
        /// <summary>
        /// Needs p-1 and p-2; the piece jumps to p-2 and leaves blanks p and p-1.
        /// </summary>
        private bool CanMoveLeft2(BlankPosition _blankPosition)
        {
            if (_blankPosition.IsBlank(_position - 1)
                && _blankPosition.IsBlank(_position - 2))
            {
                _newPosition = _position - 2;
                _newBlankPosition.Pos1 = _position;
                _newBlankPosition.Pos2 = _position - 1;

                return true;
            }

            return false;
        }
        /// <summary>
        /// Needs p+1 and p+2; the piece jumps to p+2 and leaves blanks p and p+1.
        /// </summary>
        private bool CanMoveRight2(BlankPosition _blankPosition)
        {
            if (_blankPosition.IsBlank(_position + 1)
                && _blankPosition.IsBlank(_position + 2))
            {
                _newPosition = _position + 2;
                _newBlankPosition.Pos1 = _position;
                _newBlankPosition.Pos2 = _position + 1;

                return true;
            }

            return false;
        }
        /// <summary>
        /// Reports each one-cell move and then looks for a Turning move, an L-shaped slide through
        /// that blank into the diagonal cell beside it, which leaves blanks p and the cell passed
        /// through. Once a Turning move is found both blanks are used, so no other direction can be
        /// blank and the method returns. For example p=17 with blanks 9 and 10: Up gives 9, then
        /// 17-7=10 is blank, so Turning gives 10 with blanks (17, 9).
        /// </summary>
        private void CanMoveTurning(BlankPosition _blankPosition,
            CallBackDelegate _callback)
        {
            if (CanMoveUp(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Up);
                // p-7 is up-right and p-9 is up-left; since p-8 is already one blank, at most one
                // of them can be the other.
                if (_blankPosition.IsBlank(_position - 7))
                {
                    _newPosition = _position - 7;
                    _newBlankPosition.Pos1 = _position;
                    _newBlankPosition.Pos2 = _position - 8;

                    _callback(_newPosition,_newBlankPosition,MoveMethod.Turning);
                    return;
                }
                else
                {
                    if (_blankPosition.IsBlank(_position - 9))
                    {
                        _newPosition = _position - 9;
                        _newBlankPosition.Pos1 = _position;
                        _newBlankPosition.Pos2 = _position - 8;

                        _callback(_newPosition,_newBlankPosition,MoveMethod.Turning);
                        return;
                    }
                }
            }

            // p+9 is down-right and p+7 is down-left of the piece.
            if (CanMoveDown(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Down);

                if (_blankPosition.IsBlank(_position + 9))
                {
                    _newPosition = _position + 9;
                    _newBlankPosition.Pos1 = _position;
                    _newBlankPosition.Pos2 = _position + 8;

                    _callback(_newPosition,_newBlankPosition,MoveMethod.Turning);
                    return;
                }
                else
                {
                    if (_blankPosition.IsBlank(_position + 7))
                    {
                        _newPosition = _position + 7;
                        _newBlankPosition.Pos1 = _position;
                        _newBlankPosition.Pos2 = _position + 8;

                        _callback(_newPosition,_newBlankPosition,MoveMethod.Turning);
                        return;
                    }
                }
            }

            // p-9 is up-left and p+7 is down-left; a diagonal is reached only through a blank side
            // cell, so the same Turning target can't also come from Up or Down.
            if (CanMoveLeft(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Left);
                if (_blankPosition.IsBlank(_position - 9))
                {
                    _newPosition = _position - 9;
                    _newBlankPosition.Pos1 = _position;
                    _newBlankPosition.Pos2 = _position - 1;

                    _callback(_newPosition,_newBlankPosition,MoveMethod.Turning);
                    return;
                }
                else
                {
                    if (_blankPosition.IsBlank(_position + 7))
                    {
                        _newPosition = _position + 7;
                        _newBlankPosition.Pos1 = _position;
                        _newBlankPosition.Pos2 = _position - 1;

                        _callback(_newPosition,_newBlankPosition,MoveMethod.Turning);
                        return;
                    }
                }
            }

            // p-7 is up-right and p+9 is down-right; this is the last check, so the final branch
            // needs no return.
            if (CanMoveRight(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Right);

                if (_blankPosition.IsBlank(_position - 7))
                {
                    _newPosition = _position - 7;
                    _newBlankPosition.Pos1 = _position;
                    _newBlankPosition.Pos2 = _position + 1;

                    _callback(_newPosition,_newBlankPosition,MoveMethod.Turning);
                    return;
                }
                else
                {
                    if (_blankPosition.IsBlank(_position + 9))
                    {
                        _newPosition = _position + 9;
                        _newBlankPosition.Pos1 = _position;
                        _newBlankPosition.Pos2 = _position + 1;
                        _callback(_newPosition,_newBlankPosition,MoveMethod.Turning);
                    }
                }
            }
        }

        /// <summary>
        /// Used when the blank used up was in Pos1: the piece's old cell takes Pos1 and Pos2 is
        /// kept.
        /// </summary>
        private void ResetNewBlankPosition1(BlankPosition _blankPosition)
        {
            _newBlankPosition.Pos1 = _position;
            _newBlankPosition.Pos2 = _blankPosition.Pos2;
        }
        /// <summary>
        /// Used when the blank used up was in Pos2: Pos1 is kept and the piece's old cell takes
        /// Pos2.
        /// </summary>
        private void ResetNewBlankPosition2(BlankPosition _blankPosition)
        {
            _newBlankPosition.Pos1 = _blankPosition.Pos1;
            _newBlankPosition.Pos2 = _position;
        }
        #endregion
        #region override functions
        /// <summary>
        /// Code 4 in the Layout.ToInt64 encoding.
        /// </summary>
        public override ChessmanType chessmanType
        {
            get { return ChessmanType.Solider; }
        }
        /// <summary>
        /// One-cell and Turning moves come from CanMoveTurning, and the two-cell slides are tested
        /// afterwards. When two blanks lie in a line beside the piece, CanMoveTurning has already
        /// reported the one-cell move, so both the one-cell and the two-cell move are reported.
        /// </summary>
        public override void CheckAvailableSteps(BlankPosition _blankPosition,
            CallBackDelegate _callback)
        {
            CanMoveTurning(_blankPosition,_callback);

            if (CanMoveUp2(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Up2);
            }

            if (CanMoveDown2(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Down2);
            }

            if (CanMoveLeft2(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Left2);
            }

            if (CanMoveRight2(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Right2);
            }
        }
        #endregion
    }

    /// <summary>
    /// 竖置的棋子
    /// </summary>
    public class VChessman:Chessman
    {
        #region constructor
        public VChessman(int x , int y)
            : base(x, y)
        {
        }
        #endregion
        #region private member functioins
        /// <summary>
        /// The 2x1 piece covers p and p+8. Moving up needs only p-8, and the bottom cell p+8 is
        /// freed into that slot; for example p=9 with blanks (1, 30) gives new position 1 and
        /// blanks (17, 30).
        /// </summary>
        private bool CanMoveUp(BlankPosition _blankPosition)
        {
            if (_blankPosition.IsBlank(_position - 8))
            {
                _newPosition = _position-8;
                if (_blankPosition.Pos1 == _position - 8)
                {
                    _newBlankPosition.Pos1 = _position + 8;
                    _newBlankPosition.Pos2 = _blankPosition.Pos2;
                }
                else
                {
                    _newBlankPosition.Pos1 = _blankPosition.Pos1;
                    _newBlankPosition.Pos2 = _position + 8;
                }

                return true; // 可上移
            }

            return false; // 不能上移
        }
        /// <summary>
        /// Needs p+16, the cell under the bottom half; the top-left moves to p+8 and the top cell p
        /// is freed into the slot that held p+16.
        /// </summary>
        private bool CanMoveDown(BlankPosition _blankPosition)
        {
            if (_blankPosition.IsBlank(_position + 16))
            {
                _newPosition = _position + 8;
                if (_blankPosition.Pos1 == _position + 16)
                {
                    _newBlankPosition.Pos1 = _position;
                    _newBlankPosition.Pos2 = _blankPosition.Pos2;
                }
                else
                {
                    _newBlankPosition.Pos1 = _blankPosition.Pos1;
                    _newBlankPosition.Pos2 = _position;
                }

                return true; // 可下移
            }

            return false; // 不能下移
        }
        /// <summary>
        /// Needs both cells left of the column, p-1 and p+7, so both blanks are used and the whole
        /// column p, p+8 is freed.
        /// </summary>
        private bool CanMoveLeft(BlankPosition _blankPosition)
        {
            if (_blankPosition.IsBlank(_position - 1)
                && _blankPosition.IsBlank(_position + 7))
            {
                _newPosition = _position - 1;
                _newBlankPosition.Pos1 = _position;
                _newBlankPosition.Pos2 = _position + 8;

                return true; // 可左移
            }

            return false; // 不可左移
        }
        /// <summary>
        /// Needs both cells right of the column, p+1 and p+9; the column p, p+8 is freed.
        /// </summary>
        private bool CanMoveRight(BlankPosition _blankPosition)
        {
            if (_blankPosition.IsBlank(_position + 1)
                && _blankPosition.IsBlank(_position + 9))
            {
                _newPosition = _position + 1;
                _newBlankPosition.Pos1 = _position;
                _newBlankPosition.Pos2 = _position + 8;

                return true; // 可右移
            }

            return false; // 不可右移
        }
        /// <summary>
        /// Needs p-8 and p-16; the piece moves up two rows to p-16, freeing p and p+8.
        /// </summary>
        private bool CanMoveUp2(BlankPosition _blankPosition)
        {
            if (_blankPosition.IsBlank(_position - 8)
                && _blankPosition.IsBlank(_position - 16))
            {
                _newPosition = _position - 16;
                _newBlankPosition.Pos1 = _position;
                _newBlankPosition.Pos2 = _position + 8;

                return true; // 可向上移动2格
            }

            return false; // 不可上移2格
        }
        /// <summary>
        /// Needs p+16 and p+24; the top-left moves to p+16, freeing p and p+8.
        /// </summary>
        private bool CanMoveDown2(BlankPosition _blankPosition)
        {
            if (_blankPosition.IsBlank(_position + 16)
                && _blankPosition.IsBlank(_position + 24))
            {
                _newPosition = _position + 16;
                _newBlankPosition.Pos1 = _position;
                _newBlankPosition.Pos2 = _position + 8;

                return true;
            }

            return false;
        }
        #endregion
        #region override functions
        /// <summary>
        /// Code 2 in the Layout.ToInt64 encoding.
        /// </summary>
        public override ChessmanType chessmanType
        {
            get { return ChessmanType.VChessman; }
        }
        /// <summary>
        /// No branch exits early, so Up with Up2, or Down with Down2, can both be reported in one
        /// call.
        /// </summary>
        public override void CheckAvailableSteps(BlankPosition _blankPosition,
            CallBackDelegate _callback)
        {
            if (CanMoveLeft(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Left);
            }

            if (CanMoveRight(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Right);
            }

            if (CanMoveUp(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Up);
            }

            if (CanMoveDown(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Down);
            }

            if (CanMoveUp2(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Up2);
            }

            if (CanMoveDown2(_blankPosition))
            {
                _callback(_newPosition,_newBlankPosition,MoveMethod.Down2);
            }
        }
        #endregion
    }
}
