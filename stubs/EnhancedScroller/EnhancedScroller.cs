// Stand-in for the EnhancedScroller list asset, which no registry serves, written from
// ListSongController's and SongUI's calls: a vertical list in a viewport of a set height, that asks
// its delegate only for the cells in view and reuses the cells that leave the view.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
    public interface IEnhancedScrollerDelegate
    {
        int GetNumberOfCells(EnhancedScroller scroller);
        float GetCellViewSize(EnhancedScroller scroller, int dataIndex);
        EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
    }

    public class EnhancedScrollerCellView : MonoBehaviour
    {
        internal EnhancedScrollerCellView prefab;
    }

    public class EnhancedScroller : MonoBehaviour
    {
        public enum CellViewPositionEnum { Before }

        public IEnhancedScrollerDelegate Delegate;
        public float viewportHeight;
        float scrollPosition;
        // The top of each cell, then the end of the content.
        readonly List<float> cellOffsets = new List<float> { 0 };
        readonly SortedDictionary<int, EnhancedScrollerCellView> cellsInView = new SortedDictionary<int, EnhancedScrollerCellView>();
        readonly List<EnhancedScrollerCellView> recycledCells = new List<EnhancedScrollerCellView>();

        /// <summary>The cells in view, in data order.</summary>
        public IEnumerable<EnhancedScrollerCellView> CellsInView => cellsInView.Values;

        /// <summary>The data index of the first cell in view.</summary>
        public int StartDataIndex
        {
            get
            {
                int i = 0;
                while (i < cellOffsets.Count - 2 && cellOffsets[i + 1] <= scrollPosition)
                {
                    i++;
                }
                return i;
            }
        }

        /// <summary>Asks the delegate for the cells again and goes back to the top.</summary>
        public void ReloadData()
        {
            foreach (EnhancedScrollerCellView cell in cellsInView.Values)
            {
                recycle(cell);
            }
            cellsInView.Clear();
            cellOffsets.RemoveRange(1, cellOffsets.Count - 1);
            for (int i = 0; i < Delegate.GetNumberOfCells(this); i++)
            {
                cellOffsets.Add(cellOffsets[i] + Delegate.GetCellViewSize(this, i));
            }
            scrollPosition = 0;
            refresh();
        }

        /// <summary>Puts the cell at the top of the view, as far as the content allows.</summary>
        public void JumpToDataIndex(int dataIndex, CellViewPositionEnum position = CellViewPositionEnum.Before, bool useSpacing = true)
        {
            float top = cellOffsets[Math.Max(0, Math.Min(dataIndex, cellOffsets.Count - 2))];
            scrollPosition = Math.Max(0, Math.Min(top, cellOffsets[cellOffsets.Count - 1] - viewportHeight));
            refresh();
        }

        /// <summary>A cell of this prefab: one that left the view, or else a new copy.</summary>
        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            EnhancedScrollerCellView cell = recycledCells.Find(recycled => recycled.prefab == cellPrefab);
            if (cell != null)
            {
                recycledCells.Remove(cell);
            }
            else
            {
                cell = Instantiate(cellPrefab);
                cell.prefab = cellPrefab;
                cell.gameObject.transform.SetParent(gameObject.transform);
            }
            cell.gameObject.SetActive(true);
            return cell;
        }

        void refresh()
        {
            foreach (int i in new List<int>(cellsInView.Keys))
            {
                if (!isInView(i))
                {
                    recycle(cellsInView[i]);
                    cellsInView.Remove(i);
                }
            }
            for (int i = 0; i < cellOffsets.Count - 1; i++)
            {
                if (isInView(i) && !cellsInView.ContainsKey(i))
                {
                    cellsInView[i] = Delegate.GetCellView(this, i, i);
                }
            }
        }

        bool isInView(int i)
        {
            return cellOffsets[i] < scrollPosition + viewportHeight && cellOffsets[i + 1] > scrollPosition;
        }

        void recycle(EnhancedScrollerCellView cell)
        {
            cell.gameObject.SetActive(false);
            recycledCells.Add(cell);
        }
    }
}
