/*
 * Stores chess steps in a linked list in insertion order, where each node also records as its
 * parent the node that was current when it was added, so the list also forms a search tree.
 * Callers add children of current with insertNode, advance current along the list with
 * MoveCurrentToNext, and then call TraceResult to follow parent links from current back to root.
 */
using OBROVEL.Core;
using System.Collections;

namespace OBROVEL.TreeList
{
    public class TreeLinkedList : ITreeList
    {
        protected class TreeNode
        {
            public ChessStep chessStep;

            public TreeNode parentNode;

            /// <summary>
            /// Next node in insertion order, separate from the parent relation.
            /// </summary>
            public TreeNode link;
        }  // Узел дерева

        protected TreeNode root = null;    // Указатель на корень

        protected TreeNode current = null; // Указатель на текущий элемент

        protected TreeNode end = null;     // Указатель на конец списка

        protected int count;   // Число узлов в дереве

        public TreeLinkedList()
        {

        }

        public void ClearAll()
        {
            root = null;
            current = null;
            end = null;
            count = 0;
        }  // Удалить все

        // Добавление нового узла
        // Если список пустой, 
        // текущим становится добавленный узел
        public void insertNode(ChessStep newitem)
        {
            TreeNode temp = new TreeNode();
            temp.chessStep = newitem;
            temp.link = null;
            temp.parentNode = null;
            // The first node becomes root, current and end; later nodes are appended after end and
            // become children of whatever node is current at that moment.
            if (root == null)
            {
                root = temp;
                current = temp;
                end = current;
            }
            else
            {
                temp.parentNode = current;
                end.link = temp;
                end = temp;
            }
            count++;
        }
        
        public void MoveCurrentToNext()
        {
            // At the last node current stays where it is.
            if (current != null && current.link != null)
            {
                current = current.link;
            }
        }

        // Выборка пути от корня до конечного узла
        public ChessStep[] TraceResult(ChessStep chessStep) {
            Stack stack = new Stack();
            TreeNode tmpNode = current;
            MoveMethod bufMM = chessStep.moveMethod;
            MoveMethod tmpMM;
            int bufPos = chessStep.chessmanPosition;
            // Move data shifts one node up the path: each step receives the move held by its
            // child, and the given step gets Nothingness and -1. E.g. root R, current C, step T:
            // T's move goes to C and C's old move to R, giving [R, C, T]. This overwrites the
            // steps stored in the nodes.
            chessStep.moveMethod = MoveMethod.Nothingness;
            chessStep.chessmanPosition = -1;
            stack.Push(chessStep);
            while (tmpNode != root)
            {
                tmpMM = tmpNode.chessStep.moveMethod;
                int tmpPos = tmpNode.chessStep.chessmanPosition;
                tmpNode.chessStep.moveMethod = bufMM;
                tmpNode.chessStep.chessmanPosition = bufPos;
                stack.Push(tmpNode.chessStep);
                bufMM = tmpMM;
                bufPos = tmpPos;
                tmpNode = tmpNode.parentNode;
            }
            root.chessStep.moveMethod = bufMM;
            root.chessStep.chessmanPosition = bufPos;
            stack.Push(root.chessStep);
            // Popping reverses the push order, so the array runs from root to the given step.
            int count = stack.Count;
            ChessStep[] path = new ChessStep[count];
            for (int i = 0; i < count; i++)
                path[i] = (ChessStep)stack.Pop();
            return path;
        }
    }  // Конец класса дерева
}
