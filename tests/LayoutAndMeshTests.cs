/*
 * Builds small GameObject hierarchies and checks, number by number, how MGridLayoutGroup places
 * children, how TextGradient colours vertices, and what geometry OutlineEight, OutlineEightImage
 * and DrawRaycastTargetGizmos add. Grid creates a parent of a given size with 100 x 50 cells and
 * optional inactive children. At turns a child's world corners into a bottom-left offset inside
 * the grid, so expected values do not depend on pivots or anchors. Mesh tests either rebuild a
 * Graphic and compare DrawnVertices in six-vertex blocks through AssertOutlined and AssertBlock,
 * or read a VertexHelper back through Colours.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Align = MGridLayoutGroup.ChildAlignmentEnum;
using Corner = MGridLayoutGroup.StartCorner;

public class LayoutAndMeshTests : SceneTest
{
    // The default quad's triangle stream (indices 0 1 2 2 3 0) of a 100 x 40 rect.
    private static readonly Vector2[] sStream = { new Vector2(-50f, -20f), new Vector2(-50f, 20f), new Vector2(50f, 20f), new Vector2(50f, 20f), new Vector2(50f, -20f), new Vector2(-50f, -20f) };
    /// <summary>
    /// The sign applied to the shadow scale at each place, matched index by index with sStream;
    /// sScaleY does the same for y.
    /// </summary>
    private static readonly float[] sScaleX = { -1f, 1f, 1f, 1f, -1f, -1f };
    private static readonly float[] sScaleY = { 1f, 1f, -1f, -1f, -1f, 1f };

    [Fact]
    public void RebuildFlowsChildrenIntoRowsThatFitTheWidth()
    {
        MGridLayoutGroup grid = Grid(350f, 400f, 5);
        grid.padding = new RectOffset(10, 7, 20, 9);
        grid.space = new Vector2(5f, 8f);
        Cell(grid, 1).pivot = new Vector2(0f, 0f);
        // These odd pivots change the cells' anchoredPosition but must not change where their
        // rects land: cell 3 still sits at (10, 272) below.
        Cell(grid, 3).pivot = new Vector2(1f, 1f);

        grid.Rebuild();

        // Each cell gets top-left anchors and the cell size, and its anchoredPosition allows for
        // its pivot. With the default centre pivot, 10 + 50 across and -(20 + 25) down give (60,
        // -45).
        RectTransform first = Cell(grid, 0);
        Assert.Equal(new Vector2(0f, 1f), first.anchorMin);
        Assert.Equal(new Vector2(0f, 1f), first.anchorMax);
        Assert.Equal(new Vector2(100f, 50f), first.sizeDelta);
        Assert.Equal(new Vector2(60f, -45f), first.anchoredPosition);
        // Cell 1, with pivot (0, 0), is positioned by its bottom-left corner: 10 + 100 + 5 across
        // and -(20 + 50) down.
        Assert.Equal(new Vector2(115f, -70f), Cell(grid, 1).anchoredPosition);
        // Bottom-left corners: 350 / 100 gives three a row, from the top-left padding.
        Assert.Equal(new[] { new Vector2(10f, 330f), new Vector2(115f, 330f), new Vector2(220f, 330f), new Vector2(10f, 272f), new Vector2(115f, 272f) }, Enumerable.Range(0, 5).Select(i => At(grid, i)));
        // wrapSize spans the placed cells plus padding on both sides: 10 + 3 * 100 + 2 * 5 = 320,
        // then right padding 7; and 20 + 2 * 50 + 8 = 128, then bottom padding 9.
        Assert.Equal(new Vector2(320f + 7f, 128f + 9f), grid.wrapSize);
    }

    [Fact]
    public void FlowsWrapAtTheirCountAndSingleLinesNever()
    {
        // A 50-wide area is narrower than one cell, yet each row still takes one cell, so cell 2
        // lands in the third row at 120 - 3 * 50 = -30.
        MGridLayoutGroup grid = Grid(50f, 120f, 3);

        grid.Rebuild();
        Assert.Equal(new Vector2(0f, -30f), At(grid, 2));

        // A height of 120 holds two 50-high cells, so the third cell starts a second column at x =
        // 100.
        grid.arrangement = MGridLayoutGroup.Arrangement.VerticalFlow;
        grid.Rebuild();
        Assert.Equal(new Vector2(0f, 20f), At(grid, 1));
        Assert.Equal(new Vector2(100f, 70f), At(grid, 2));

        // A single row ignores the 50 width, putting cell 2 at 200.
        grid.arrangement = MGridLayoutGroup.Arrangement.Horizontal;
        grid.Rebuild();
        Assert.Equal(new Vector2(200f, 70f), At(grid, 2));

        // A single column ignores the 60 height, so cell 2 ends at 60 - 3 * 50 = -90.
        grid.arrangement = MGridLayoutGroup.Arrangement.Vertical;
        grid.RectTransform.sizeDelta = new Vector2(50f, 60f);
        grid.Rebuild();
        Assert.Equal(new Vector2(0f, -90f), At(grid, 2));
    }

    [Fact]
    public void EachStartCornerMeasuresFromItsOwnEdges()
    {
        MGridLayoutGroup grid = Grid(350f, 400f, 4);
        grid.padding = new RectOffset(1, 2, 3, 4);
        grid.space = new Vector2(5f, 6f);
        // (350 - 1 - 2 + 5) / 105 gives three cells a row. Right corners measure from 350 - 2 =
        // 348: the first cell spans 248 to 348, and the second starts at 248 - 105 = 143. Bottom
        // corners start at padding 4 and step up by 50 + 6.
        var cases = new[]
        {
            (Corner.TopLeft, new Vector2(106f, 347f), new Vector2(1f, 291f)),
            (Corner.TopRight, new Vector2(143f, 347f), new Vector2(248f, 291f)),
            (Corner.BottomLeft, new Vector2(106f, 4f), new Vector2(1f, 60f)),
            (Corner.BottomRight, new Vector2(143f, 4f), new Vector2(248f, 60f)),
        };

        foreach (var (corner, second, fourth) in cases)
        {
            grid.startCorner = corner;
            grid.Rebuild();
            Assert.Equal(second, At(grid, 1));
            Assert.Equal(fourth, At(grid, 3));
        }
    }

    [Fact]
    public void ContentSizeFitCountsStartSidePaddingAndVisibleCells()
    {
        // Cells 7 to 9 are inactive, leaving seven, and fixedCount 3 makes rows of three.
        MGridLayoutGroup grid = Grid(1000f, 1000f, 10, 7, 8, 9);
        grid.padding = new RectOffset(1, 10, 2, 20);
        grid.space = new Vector2(5f, 6f);
        grid.fixedCount = 3;
        grid.startCorner = Corner.BottomRight;
        grid.IsContentSizeFitH = true;
        grid.IsContentSizeFitV = true;

        grid.Rebuild();
        // Seven visible cells: 3 columns, 3 rows; 10 + 3 * 105 - 5 and 20 + 3 * 56 - 6.
        Assert.Equal(new Vector2(320f, 182f), grid.RectTransform.sizeDelta);
        // Cell 6 starts the third row from the right: x = 320 - 10 - 100 = 210 and y = 20 + 2 * 56
        // = 132.
        Assert.Equal(new Vector2(210f, 132f), At(grid, 6));

        grid.startCorner = Corner.TopLeft;
        grid.arrangement = MGridLayoutGroup.Arrangement.VerticalFlow;
        grid.Rebuild();
        // Columns of three are now measured from the left and top padding: 1 + 3 * 105 - 5 = 311
        // and 2 + 3 * 56 - 6 = 164.
        Assert.Equal(new Vector2(311f, 164f), grid.RectTransform.sizeDelta);
    }

    [Fact]
    public void ChildAlignmentShiftsTheStartByHalfOrAllOfTheLeftover()
    {
        MGridLayoutGroup grid = Grid(400f, 300f, 3);
        grid.arrangement = MGridLayoutGroup.Arrangement.Horizontal;
        grid.space = new Vector2(10f, 0f);
        // Leftover: 400 - 300 - 20 across, 300 - 50 down; centres take half, right and bottom all.
        var cases = new[]
        {
            (Align.TopCenter, 40f, 250f), (Align.TopRight, 80f, 250f), (Align.MiddleLeft, 0f, 125f), (Align.MiddleRight, 80f, 125f),
            (Align.BottomLeft, 0f, 0f), (Align.BottomCenter, 40f, 0f), (Align.BottomRight, 80f, 0f),
        };

        // At gives the bottom-left corner, so top alignments put y at 300 - 50 = 250 and middle
        // alignments at 125.
        foreach (var (alignment, x, y) in cases)
        {
            grid.ChildAlignment = alignment;
            grid.Rebuild();
            Assert.Equal(new Vector2(x, y), At(grid, 0));
        }
    }

    [Fact]
    public void AutomaticCountsLeaveRoomForSpacingAndPaddingAndFeedFittingAndAlignment()
    {
        MGridLayoutGroup grid = Grid(320f, 170f, 3);
        grid.padding = new RectOffset(10, 10, 10, 10);
        grid.space = new Vector2(10f, 10f);

        // (320 - 20 + 10) / 110 gives two a row.
        grid.Rebuild();
        // The third cell starts row two at y = 170 - 10 - 50 - 10 - 50 = 50.
        Assert.Equal(new Vector2(10f, 50f), At(grid, 2));

        // Two rows: 10 + 2 * 60 - 10 high; then (320 - 200 - 10) / 2 more from the left.
        grid.IsContentSizeFitV = true;
        grid.ChildAlignment = Align.TopCenter;
        grid.Rebuild();
        Assert.Equal(new Vector2(320f, 120f), grid.RectTransform.sizeDelta);
        // Top-aligned within the new height of 120: y = 120 - 10 - 50 = 60.
        Assert.Equal(new Vector2(65f, 60f), At(grid, 0));

        // (170 - 20 + 10) / 60 gives two a column.
        grid = Grid(320f, 170f, 3);
        grid.padding = new RectOffset(10, 10, 10, 10);
        grid.space = new Vector2(10f, 10f);
        grid.arrangement = MGridLayoutGroup.Arrangement.VerticalFlow;
        grid.Rebuild();
        // The third cell starts column two at x = 10 + 110, in the top row at y = 170 - 10 - 50.
        Assert.Equal(new Vector2(120f, 110f), At(grid, 2));
    }

    [Fact]
    public void DisabledChildrenAreSkippedUnlessSortDisableChild()
    {
        MGridLayoutGroup grid = Grid(400f, 300f, 4, 1);
        grid.arrangement = MGridLayoutGroup.Arrangement.Horizontal;
        grid.space = new Vector2(10f, 0f);

        grid.Rebuild();
        // Cell 2 takes the second slot, 100 + 10 across, because the inactive cell 1 gets none.
        Assert.Equal(new Vector2(110f, 250f), At(grid, 2));

        grid.ChildAlignment = Align.TopCenter;
        grid.Rebuild();
        // Three visible cells leave (400 - 300 - 20) / 2 = 40 on each side, and cell 2 is one step
        // of 110 further on.
        Assert.Equal(new Vector2(40f, 250f), At(grid, 0));
        Assert.Equal(new Vector2(150f, 250f), At(grid, 2));

        // Inactive children now take slots too. The negative leftover moves the start left of the
        // edge rather than being clamped to 0.
        grid.SortDisableChild = true;
        grid.Rebuild();
        // Four cells now: (400 - 400 - 30) / 2.
        Assert.Equal(new Vector2(-15f, 250f), At(grid, 0));
        Assert.Equal(new Vector2(95f, 250f), At(grid, 1));
        Assert.Equal(new Vector2(205f, 250f), At(grid, 2));
    }

    [Fact]
    public void TextGradientColoursTheRebuiltTextFromBottomToTop()
    {
        GameObject label = new GameObject("Label", typeof(RectTransform));
        TextGradient gradient = label.AddComponent<TextGradient>();
        gradient.topColor = new Color32(240, 120, 60, 255);
        gradient.bottomColor = new Color32(0, 0, 0, 255);
        Text text = label.GetComponent<Text>();

        text.Rebuild(CanvasUpdate.PreRender);

        Color32 top = gradient.topColor;
        Color32 bottom = gradient.bottomColor;
        // Vertices 0 and 3 of the quad lie on its lower edge and vertices 1 and 2 on its upper
        // edge, so the colours run bottom, top, top, bottom.
        Assert.Equal(new[] { bottom, top, top, bottom }, text.DrawnVertices.Select(v => v.color));
    }

    [Fact]
    public void TextGradientCenterPlacesTheHalfwayBlend()
    {
        TextGradient gradient = new GameObject("Label", typeof(RectTransform)).AddComponent<TextGradient>();
        Color32 top = gradient.topColor = new Color32(240, 120, 60, 255);
        Color32 bottom = gradient.bottomColor = new Color32(0, 0, 0, 255);
        // Exactly half of top: the blend expected at the centre.
        Color32 middle = new Color32(120, 60, 30, 255);
        VertexHelper vh = new VertexHelper();
        // Fractions of the height 0.5, 0, 1, 0.25.
        foreach (float y in new[] { 10f, 0f, 20f, 5f })
        {
            vh.AddVert(new UIVertex { position = new Vector3(0f, y, 0f), color = new Color32(1, 2, 3, 4) });
        }

        // With the default centre, the blend is linear in height: 5 of 20 gives a quarter of the
        // top colour, (60, 30, 15). The vertex alpha of 4 is replaced by 255.
        gradient.ModifyMesh(vh);
        Assert.Equal(new[] { middle, bottom, top, new Color32(60, 30, 15, 255) }, Colours(vh));

        // Centre 0.25 maps that fraction to the halfway blend and stretches the rest. Half the
        // height is a third of the way from 0.25 to 1, so it gets two thirds of the top colour,
        // (160, 80, 40).
        gradient.center = 0.25f;
        gradient.ModifyMesh(vh);
        Assert.Equal(new[] { new Color32(160, 80, 40, 255), bottom, top, middle }, Colours(vh));

        // At the extremes every vertex takes one colour: the top vertex included for centre 0, and
        // the bottom vertex for centre 1.
        gradient.center = 0f;
        gradient.ModifyMesh(vh);
        Assert.All(Colours(vh), c => Assert.Equal(bottom, c));

        gradient.center = 1f;
        gradient.ModifyMesh(vh);
        Assert.All(Colours(vh), c => Assert.Equal(top, c));
    }

    [Fact]
    public void TextGradientLeavesAnInactiveOrEmptyMeshAlone()
    {
        TextGradient gradient = new GameObject("Label", typeof(RectTransform)).AddComponent<TextGradient>();
        VertexHelper vh = new VertexHelper();
        Color32 grey = new Color32(9, 9, 9, 9);
        vh.AddVert(new UIVertex { position = Vector3.zero, color = grey });
        vh.AddVert(new UIVertex { position = Vector3.one, color = grey });

        // A disabled effect leaves the vertex colours as they were.
        gradient.enabled = false;
        gradient.ModifyMesh(vh);
        Assert.Equal(new[] { grey, grey }, Colours(vh));

        gradient.enabled = true;
        VertexHelper empty = new VertexHelper();
        // An empty helper stays empty, and the call completes.
        gradient.ModifyMesh(empty);
        Assert.Equal(0, empty.currentVertCount);
    }

    [Fact]
    public void OutlineEightDrawsEightCopiesAndTheShadowUnderTheText()
    {
        GameObject label = new GameObject("Label", typeof(RectTransform));
        ((RectTransform)label.transform).sizeDelta = new Vector2(100f, 40f);
        OutlineEight outline = label.AddComponent<OutlineEight>();
        outline.effectColor = new Color(1f, 0f, 0f, 1f);
        outline.effectDistance = new Vector2(2f, 4f);
        Text text = label.GetComponent<Text>();

        text.Rebuild(CanvasUpdate.PreRender);
        // Without a shadow there are eight outline copies and then the text itself, 54 vertices in
        // all.
        AssertOutlined(text, new Vector2(2f, 4f), new Color32(255, 0, 0, 255), 0);

        outline.AddShadow = true;
        outline.ShadowColor = new Color32(0, 0, 255, 200);
        outline.ShadowOffset = new Vector2(3f, -5f);
        outline.ShadowScale = 0.5f;
        text.Rebuild(CanvasUpdate.PreRender);
        // With AddShadow, the shadow block comes first, offset by (3, -5) and widened by
        // ShadowScale 0.5, and every outline block moves one block later.
        AssertBlock(text.DrawnVertices, 0, new Vector2(3f, -5f), new Color32(0, 0, 255, 200), 0.5f);
        AssertOutlined(text, new Vector2(2f, 4f), new Color32(255, 0, 0, 255), 1);
    }

    [Fact]
    public void OutlineEightImageDrawsTheShadowAndCopiesUnderTheImage()
    {
        GameObject icon = new GameObject("Icon", typeof(RectTransform));
        ((RectTransform)icon.transform).sizeDelta = new Vector2(100f, 40f);
        OutlineEightImage outline = icon.AddComponent<OutlineEightImage>();
        outline.effectColor = new Color(0f, 1f, 0f, 1f);
        outline.effectDistance = new Vector2(-3f, 1f);
        outline.AddShadow = true;
        outline.ShadowColor = new Color32(0, 0, 255, 200);
        outline.ShadowOffset = new Vector2(-2f, 6f);
        Image image = icon.GetComponent<Image>();
        image.color = new Color(1f, 1f, 1f, 128 / 255f);

        // ShadowScale is left unset here, and the shadow block is checked with a scale of 1.
        image.Rebuild(CanvasUpdate.PreRender);

        // useGraphicAlpha: 200 * 128 / 255 = 100 for the shadow, 255 * 128 / 255 for the outline.
        AssertBlock(image.DrawnVertices, 0, new Vector2(-2f, 6f), new Color32(0, 0, 255, 100), 1f);
        AssertOutlined(image, new Vector2(-3f, 1f), new Color32(0, 255, 0, 128), 1);
    }

    [Fact]
    public void Empty4RaycastDrawsNothingYetIsOutlinedAsARaycastTarget()
    {
        Empty4Raycast hit = new GameObject("Hit", typeof(RectTransform)).AddComponent<Empty4Raycast>();
        new GameObject("Gizmos").AddComponent<DrawRaycastTargetGizmos>();

        hit.Rebuild(CanvasUpdate.PreRender);
        PlayMode.DrawGizmos();

        // The graphic contributes no vertices, yet the gizmo draws the four edges of its rect,
        // starting from the corner (-50, -50).
        Assert.Empty(hit.DrawnVertices);
        Assert.Equal(4, Gizmos.Lines.Count);
        Assert.Equal(new Vector3(-50f, -50f, 0f), Gizmos.Lines[0].From);
    }

    [Fact]
    public void GizmosOutlineRaycastTargetsInBlueAtTheirWorldRect()
    {
        GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
        // The parent's translation and scale both reach the world rect that is outlined.
        canvas.transform.localPosition = new Vector3(10f, 20f, 0f);
        canvas.transform.localScale = new Vector3(2f, 2f, 1f);
        Image shown = new GameObject("Shown", typeof(RectTransform)).AddComponent<Image>();
        shown.rectTransform.sizeDelta = new Vector2(40f, 30f);
        shown.transform.SetParent(canvas.transform);
        // raycastTarget false excludes this image, so only four lines are expected.
        new GameObject("Ignored", typeof(RectTransform)).AddComponent<Image>().raycastTarget = false;
        new GameObject("Gizmos").AddComponent<DrawRaycastTargetGizmos>();

        PlayMode.DrawGizmos();

        // 40 x 30 doubled is 80 x 60, centred on (10, 20): x runs from -30 to 50 and y from -10 to
        // 50. The edges go left, top, right, bottom.
        Vector3 a = new Vector3(-30f, -10f, 0f), b = new Vector3(-30f, 50f, 0f), c = new Vector3(50f, 50f, 0f), d = new Vector3(50f, -10f, 0f);
        Assert.Equal(new[] { (a, b), (b, c), (c, d), (d, a) }, Gizmos.Lines.Select(l => (l.From, l.To)));
        Assert.All(Gizmos.Lines, l => Assert.Equal(Color.blue, l.Color));
    }

    private static MGridLayoutGroup Grid(float width, float height, int children, params int[] disabled)
    {
        GameObject parent = new GameObject("Grid", typeof(RectTransform));
        ((RectTransform)parent.transform).sizeDelta = new Vector2(width, height);
        // Children are added before the component, and inactive children keep their place in the
        // sibling order.
        for (int i = 0; i < children; i++)
        {
            GameObject child = new GameObject("Cell" + i, typeof(RectTransform));
            child.transform.SetParent(parent.transform);
            child.SetActive(Array.IndexOf(disabled, i) < 0);
        }
        MGridLayoutGroup grid = parent.AddComponent<MGridLayoutGroup>();
        grid.cellSize = new Vector2(100f, 50f);
        return grid;
    }

    /// <summary>
    /// GetChild counts inactive children too, so indices match those given to Grid.
    /// </summary>
    private static RectTransform Cell(MGridLayoutGroup grid, int index) => (RectTransform)grid.transform.GetChild(index);

    // A child's bottom-left corner measured from its parent's bottom-left corner.
    private static Vector2 At(MGridLayoutGroup grid, int index)
    {
        // GetWorldCorners fills the bottom-left corner first, and both arrays are read at that
        // index.
        Vector3[] cell = new Vector3[4];
        Vector3[] area = new Vector3[4];
        Cell(grid, index).GetWorldCorners(cell);
        grid.RectTransform.GetWorldCorners(area);
        return new Vector2(cell[0].x - area[0].x, cell[0].y - area[0].y);
    }

    private static Color32[] Colours(VertexHelper vh)
    {
        // One vertex is reused for every read, with PopulateUIVertex overwriting it each time.
        UIVertex vertex = new UIVertex();
        Color32[] colours = new Color32[vh.currentVertCount];
        for (int i = 0; i < colours.Length; i++)
        {
            vh.PopulateUIVertex(ref vertex, i);
            colours[i] = vertex.color;
        }
        return colours;
    }

    // Six-vertex blocks after the shadow: eight outline copies (diagonals at 0.707), then the quad.
    private static void AssertOutlined(Graphic graphic, Vector2 d, Color32 colour, int shadowBlocks)
    {
        float e = 0.707f;
        // Expected order: the four diagonals (-,-), (-,+), (+,-), (+,+), then left, right, down,
        // up.
        Vector2[] offsets = { new Vector2(-d.x * e, -d.y * e), new Vector2(-d.x * e, d.y * e), new Vector2(d.x * e, -d.y * e), new Vector2(d.x * e, d.y * e), new Vector2(-d.x, 0f), new Vector2(d.x, 0f), new Vector2(0f, -d.y), new Vector2(0f, d.y) };
        // shadowBlocks is 0 or 1 in these tests, giving 54 or 60 vertices.
        Assert.Equal((shadowBlocks + 9) * 6, graphic.DrawnVertices.Count);
        for (int k = 0; k < 8; k++)
        {
            AssertBlock(graphic.DrawnVertices, shadowBlocks + k, offsets[k], colour, 0f);
        }
        // The last block is the original geometry in the graphic's own colour, unscaled.
        AssertBlock(graphic.DrawnVertices, shadowBlocks + 8, Vector2.zero, graphic.color, 0f);
    }

    // The quad's stream moved by offset plus the ±scale of each place in a six-vertex group.
    private static void AssertBlock(List<UIVertex> drawn, int block, Vector2 offset, Color32 colour, float scale)
    {
        for (int j = 0; j < 6; j++)
        {
            UIVertex v = drawn[block * 6 + j];
            // Positions are compared to three decimal places because the 0.707 offsets are not
            // exact in float.
            Assert.Equal(sStream[j].x + offset.x + sScaleX[j] * scale, v.position.x, 3);
            Assert.Equal(sStream[j].y + offset.y + sScaleY[j] * scale, v.position.y, 3);
            Assert.Equal(colour, v.color);
        }
    }
}
