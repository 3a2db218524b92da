using UnityEngine;
using System.Linq;

/// <summary>
/// Layout all of the childs as a Grid with a custom Layout component which will consider all of the child instead of self transform
/// 将所有子节点按网格格式排列(组件会测试子节点，而不是自身节点)
/// </summary>
[RequireComponent(typeof(RectTransform))]
public class MGridLayoutGroup : MonoBehaviour
{
	//格子的排序模式
	public enum Arrangement // Arrangement=安排,整理
	{
		HorizontalFlow,
		VerticalFlow,
		Horizontal,
		Vertical
	}

	public enum StartCorner //Corner=角落
	{
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}

	public enum ChildAlignmentEnum //Alignment=对齐
	{
		TopLeft,
		TopCenter,
		TopRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		BottomLeft,
		BottomCenter,
		BottomRight
	}

	[SerializeField]
	private RectOffset m_Padding = new RectOffset(); //Padding=bounding porperty，内边距
	[SerializeField]
	private Vector2 m_CellSize = new Vector2 (100,100);
	[SerializeField]
	private Vector2 m_Space = new Vector2 (0,0);
	[SerializeField]
	private StartCorner m_StartCorner;
	[SerializeField]
	private Arrangement m_Arrangement;
	[SerializeField]
	private ChildAlignmentEnum m_childAlignment;
	[Tooltip("<=0自动计算")][SerializeField]
	private int m_FixedCount;
	public bool SortDisableChild;
	public bool IsContentSizeFitV;//自适应宽度（横向,有宽度上限）
	public bool IsContentSizeFitH;//自适应长度（竖向，无限长度）

	private Vector2 m_WrapSize;//可用于检测超出隐藏的范围和多余的格子的尺寸

	private RectTransform m_rectTransform;
	private Transform m_trans;
	/// <summary>
	/// The padding to be applied around the grid.
	/// </summary>
	public RectOffset padding { get { return m_Padding; } set { SetProperty(ref m_Padding, value); } }
	/// <summary>
	/// The size to use for each cell in the grid.
	/// </summary>
	public Vector2 cellSize { get { return m_CellSize; } set { SetProperty(ref m_CellSize, value); } }
	/// <summary>
	/// The spacing to use between layout elements in the grid on both axises.
	/// </summary>
	public Vector2 space { get { return m_Space; } set { SetProperty(ref m_Space, value); } }
	/// <summary>
	/// Which corner should the first layout element be placed in.
	/// </summary>
	public StartCorner startCorner { get { return m_StartCorner; } set { SetProperty(ref m_StartCorner, value); } }
	/// <summary>
	/// How the elements should be arranged.
	/// </summary>
	public Arrangement arrangement { get { return m_Arrangement; } set { SetProperty(ref m_Arrangement, value); } }
	/// <summary>
	/// How the elements should be aligned.
	/// </summary>
	public ChildAlignmentEnum ChildAlignment { get { return m_childAlignment; } set { SetProperty(ref m_childAlignment, value); } }

	/// <summary>
	/// How many cells there should be in the corresponding direction. This has no effect when using <see cref="Arrangement.Horizontal"/> or <see cref="Arrangement.Vertical"/> arrangement.
	/// </summary>
	public int fixedCount { get { return m_FixedCount; } set { SetProperty(ref m_FixedCount, value); } }

	/// <summary>
	/// 可用于检测超出隐藏的范围和多余的格子的尺寸（）
	/// </summary>
	public Vector2 wrapSize { get { return m_WrapSize; } }
    
	public RectTransform RectTransform
	{
		get
		{
			if(m_rectTransform==null)
			{
				if(trans==null)
					m_rectTransform=transform as RectTransform;
				else
					m_rectTransform=trans as RectTransform;
			}
			return m_rectTransform;
		}
		
	}

	private Transform trans
	{
		get
		{
			if(m_trans==null)
			{
				m_trans=transform;
			}
			return m_trans;
		}
	}


	/// <summary>
	/// Places every child as a fixed-size cell from the start corner, wrapping after cellsPerLine
	/// cells, and records the covered extent in m_WrapSize. The property setters do not call this,
	/// so run it after changing them.
	/// </summary>
	public void Rebuild()
	{
		RectTransform.Edge axis0_corner=RectTransform.Edge.Left,axis1_corner=RectTransform.Edge.Top;
		float startOffsetAxis0 = 0;
		float startOffsetAxis1 = 0;
		float endOffsetAxis0 = 0;
		float endOffsetAxis1 = 0;
		
		// Start offsets take the padding on the sides touching the start corner. End offsets take
		// the opposite sides and are only added to the wrap size.
		switch (m_StartCorner)
		{
		case StartCorner.TopLeft:
			axis1_corner=RectTransform.Edge.Top;
			axis0_corner=RectTransform.Edge.Left;
			startOffsetAxis0 = m_Padding.left;
			startOffsetAxis1 = m_Padding.top;
			endOffsetAxis0 = m_Padding.right;
			endOffsetAxis1 = m_Padding.bottom;
			break;
		case StartCorner.TopRight:
			axis1_corner=RectTransform.Edge.Top;
			axis0_corner=RectTransform.Edge.Right;
			startOffsetAxis0 = m_Padding.right;
			startOffsetAxis1 = m_Padding.top;
			endOffsetAxis0 = m_Padding.left;
			endOffsetAxis1 = m_Padding.bottom;
			break;
		case StartCorner.BottomLeft:
			axis1_corner=RectTransform.Edge.Bottom;
			axis0_corner=RectTransform.Edge.Left;
			startOffsetAxis0 = m_Padding.left;//在X轴上偏移量
			startOffsetAxis1 = m_Padding.bottom;//在Y轴上等距第一排对齐
			endOffsetAxis0 = m_Padding.right;
			endOffsetAxis1 = m_Padding.top;
			break;
		case StartCorner.BottomRight:
			axis1_corner=RectTransform.Edge.Bottom;
			axis0_corner=RectTransform.Edge.Right;
		 	startOffsetAxis0 = m_Padding.right;
			startOffsetAxis1 = m_Padding.bottom;
			endOffsetAxis0 = m_Padding.left;
			endOffsetAxis1 = m_Padding.top;
			break;
		}

		// A fillAxis of 0 fills along x and wraps to a new row. A fillAxis of 1 fills along y
		// and wraps to a new column.
		int fillAxis = 0;//x
		int cellsPerLine = m_FixedCount;//行数

		float fillOffset = 0;
		m_WrapSize=Vector2.zero;//container can till wrap size

		int x=0;//visible grid x direction 
		int y=0;//visible grid y direction
		int visibleChildCount=trans.childCount;
		// Disabled children are left out of the count only when alignment or size fitting reads
		// it. With SortDisableChild set, they keep a cell.
		if(m_childAlignment!=ChildAlignmentEnum.TopLeft||IsContentSizeFitH||IsContentSizeFitV)
		{
			if(!SortDisableChild)
			{
				int disable_count=0;
				for (int i = 0; i < visibleChildCount; i++)
				{
					if(!trans.GetChild(i).gameObject.activeSelf)
						disable_count++;
				}
				visibleChildCount-=disable_count;
			}
			
		}

		switch (m_Arrangement)
		{
		case Arrangement.HorizontalFlow:	
			fillAxis = 0;
			if(m_FixedCount<=0)
			{
				// Cells that fit across the width inside the padding, at least one: a width of 350
				// with 100-wide cells and space 10 gives 3.
				cellsPerLine = Mathf.FloorToInt((RectTransform.rect.size.x-m_Padding.left-m_Padding.right+m_Space.x)/(m_CellSize.x+m_Space.x));
				cellsPerLine = cellsPerLine>0?cellsPerLine:1;
				x=visibleChildCount>cellsPerLine?cellsPerLine:visibleChildCount;
				y=Mathf.CeilToInt((float)visibleChildCount/cellsPerLine);
			}
			else
			{
				// Seven visible children with a fixed count of 3 give 3 columns and ceil(7/3) = 3
				// rows.
				x=visibleChildCount>m_FixedCount?m_FixedCount:visibleChildCount;
				y=Mathf.CeilToInt((float)visibleChildCount/m_FixedCount);
			}
			break;
		case Arrangement.VerticalFlow:
			fillAxis = 1;
			if(m_FixedCount<=0)
			{
				cellsPerLine = Mathf.FloorToInt((RectTransform.rect.size.y-m_Padding.top-m_Padding.bottom+m_Space.y)/(m_CellSize.y+m_Space.y));
				cellsPerLine = cellsPerLine>0?cellsPerLine:1;
				y=visibleChildCount>cellsPerLine?cellsPerLine:visibleChildCount;
				x=Mathf.CeilToInt((float)visibleChildCount/cellsPerLine);
			}
			else
			{
				y=visibleChildCount>m_FixedCount?m_FixedCount:visibleChildCount;
				x=Mathf.CeilToInt((float)visibleChildCount/m_FixedCount);
			}
			break;
		case Arrangement.Horizontal:
			fillAxis = 0;
			// int.MaxValue means the single row never wraps.
			cellsPerLine = int.MaxValue;
			x=visibleChildCount;
			y=1;
			break;
		case Arrangement.Vertical:
			fillAxis = 1;
			cellsPerLine = int.MaxValue;
			x=1;
			y=visibleChildCount;
			break;
		}

		// Fitting rewrites sizeDelta before the alignment step reads it.
		if(IsContentSizeFitH||IsContentSizeFitV)
		{
			Vector2 size=RectTransform.sizeDelta;
			if (IsContentSizeFitH)
			{
				int margin=(m_StartCorner==StartCorner.BottomLeft||m_StartCorner==StartCorner.TopLeft)?m_Padding.left:m_Padding.right;
				// Only the start-side padding is counted. A margin of 10, three 100 cells and
				// space 5 give 10 + 315 - 5 = 320. Max keeps an empty grid at 0.
				size.x = Mathf.Max(0, margin+ (x * (space.x + cellSize.x))-space.x);
			}
			if (IsContentSizeFitV)
			{
				int margin=(m_StartCorner==StartCorner.TopLeft||m_StartCorner==StartCorner.TopRight)?m_Padding.top:m_Padding.bottom;
                size.y = Mathf.Max(0, margin+ (y * (space.y + cellSize.y))-space.y);
			}
			RectTransform.sizeDelta=size;
		}
        //格子在grid内部的对齐方式
		switch (m_childAlignment)
		{
		case ChildAlignmentEnum.TopLeft:
			break;
		case ChildAlignmentEnum.TopCenter:
			// This is half the leftover width: sizeDelta.x 400, three 100 cells and space 10 give
			// (400 - 300 - 20) / 2 = 40. sizeDelta equals the rect size only when the anchors do
			// not stretch.
			startOffsetAxis0 += (RectTransform.sizeDelta.x - x * m_CellSize.x - (x - 1) * space.x) / 2;
			break;
		case ChildAlignmentEnum.TopRight:
			startOffsetAxis0 += RectTransform.sizeDelta.x - x * m_CellSize.x - (x - 1) * space.x;
			break;
		case ChildAlignmentEnum.MiddleLeft:
			startOffsetAxis1 += (RectTransform.sizeDelta.y - y * m_CellSize.y - (y - 1) * space.y) / 2;
			break;
		case ChildAlignmentEnum.MiddleCenter:
			startOffsetAxis0 += (RectTransform.sizeDelta.x - x * m_CellSize.x - (x - 1) * space.x) / 2;
			startOffsetAxis1 += (RectTransform.sizeDelta.y - y * m_CellSize.y - (y - 1) * space.y) / 2;
			break;
		case ChildAlignmentEnum.MiddleRight:
			startOffsetAxis0 += RectTransform.sizeDelta.x - x * m_CellSize.x - (x - 1) * space.x;
			startOffsetAxis1 += (RectTransform.sizeDelta.y - y * m_CellSize.y - (y - 1) * space.y) / 2;
			break;
		case ChildAlignmentEnum.BottomLeft:
			startOffsetAxis1 += RectTransform.sizeDelta.y - y * m_CellSize.y - (y - 1) * space.y;
			break;
		case ChildAlignmentEnum.BottomCenter:
			startOffsetAxis0 += (RectTransform.sizeDelta.x - x * m_CellSize.x - (x - 1) * space.x) / 2;
			startOffsetAxis1 += RectTransform.sizeDelta.y - y * m_CellSize.y - (y - 1) * space.y;
			break;
		case ChildAlignmentEnum.BottomRight:
			startOffsetAxis0 += RectTransform.sizeDelta.x - x * m_CellSize.x - (x - 1) * space.x;
			startOffsetAxis1 += RectTransform.sizeDelta.y - y * m_CellSize.y - (y - 1) * space.y;
			break;
		}
        //根据格子的行列进行对齐
		if (m_Arrangement == Arrangement.HorizontalFlow ||m_Arrangement==Arrangement.Horizontal)
		{
			// fillOffset walks along the fill axis, and the other start offset selects the current
			// row or column.
			fillOffset = startOffsetAxis0;
		}
		else
		{
			fillOffset = startOffsetAxis1;
		}
		
		int childCountForAxis = 0;//已经排列好的列数
		for (int i = 0;i< trans.childCount;i++)
		{
			RectTransform child = trans.GetChild(i) as RectTransform;
			// Disabled children are skipped unless SortDisableChild is set, in which case they
			// take a cell.
			if(!SortDisableChild && !child.gameObject.activeSelf)
				continue;

			// When a row or column is full, go back to its start and step the cross axis by one
			// cell plus spacing.
			if(childCountForAxis>=cellsPerLine)
			{
				if (fillAxis == 0)
				{
					fillOffset = startOffsetAxis0;
					startOffsetAxis1 += m_Space.y + m_CellSize.y;
				}
				else
				{
					fillOffset = startOffsetAxis1;
					startOffsetAxis0 += m_Space.x + m_CellSize.x;
				}
				childCountForAxis = 0;
			}

			if (fillAxis == 0)
			{
				// Insets are measured from the start-corner edges, so one code path serves all
				// four corners.
				child.SetInsetAndSizeFromParentEdge(axis0_corner, fillOffset, m_CellSize.x);
				child.SetInsetAndSizeFromParentEdge(axis1_corner, startOffsetAxis1, m_CellSize.y);
				fillOffset += m_Space.x + m_CellSize.x;
				// The extent leaves out the spacing after the last cell.
				if(fillOffset-m_Space.x>m_WrapSize.x) m_WrapSize.x=fillOffset-m_Space.x;
				m_WrapSize.y=startOffsetAxis1+m_CellSize.y;
			}
			else
			{
				child.SetInsetAndSizeFromParentEdge(axis0_corner, startOffsetAxis0, m_CellSize.x);
				child.SetInsetAndSizeFromParentEdge(axis1_corner, fillOffset, m_CellSize.y);
				fillOffset += m_Space.y + m_CellSize.y;
				if(fillOffset-m_Space.y>m_WrapSize.y) m_WrapSize.y=fillOffset-m_Space.y;
				m_WrapSize.x=startOffsetAxis0+m_CellSize.x;
			}
			childCountForAxis++;
		}

		// End-side padding is added once so wrapSize reaches the far padding edge.
		m_WrapSize.x += endOffsetAxis0;
		m_WrapSize.y += endOffsetAxis1;
	}

	/// <summary>
	/// Stores the value only when it differs, and triggers no layout.
	/// </summary>
	void SetProperty<T>(ref T currentValue, T newValue)
	{
		if ((currentValue == null && newValue == null) || (currentValue != null && currentValue.Equals(newValue)))
			return;

		currentValue = newValue;
	}
}
