/*
 * These tests build UI hierarchies and drive the components one frame at a time through
 * EngineHost, checking the values they write. The screen-adaptation test combines several pieces:
 * AdpConfig bands, a SnapData snapshot, and bundles loaded through ResourceManager and the assets
 * map. Only then does CanvasAdpManager run. The other tests cover SnapData on its own, ImageViewer
 * paging, TouchEventCom event passing, CollisionCom delegates, Gradient vertex colours,
 * material-setting effects, TextMaxWidth, ShadowMgr and CsGameTool. The UI and Frames helpers are
 * shared across tests, and every test except the AdpConfig one resets EngineHost before building
 * its scene.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MelmeLix;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Screen adaptation, UI and effect components, run the way Unity runs them.</summary>
public class ComponentTests
{
    /// <summary>
    /// The object is parented without keeping its world position, so localPosition and sizeDelta
    /// are relative to the parent. Components are added in the order given.
    /// </summary>
    private static GameObject UI(string name, Transform parent, Vector2 position, Vector2 size, params Type[] components)
    {
        var go = new GameObject(name, typeof(RectTransform));
        var rt = (RectTransform)go.transform;
        rt.SetParent(parent, false);
        rt.localPosition = position;
        rt.sizeDelta = size;
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>
    /// The condition is never met, so RunUntil returns only at its limit, advancing exactly n
    /// frames.
    /// </summary>
    private static void Frames(int n) { EngineHost.RunUntil(() => false, n, 0); }

    [Fact]
    public void CanvasAdpManagerMatchesRestoresTheSnapshotForTheRatioThenKeepsTheSafeArea()
    {
        EngineHost.Reset();
        string persistent = World.Temp();
        // The safe area is 1350 of the 1440 rows, leaving 90 rows outside it. The band at 50 and
        // the asset "Snapshot/50.asset" are what the manager is expected to find for this 720 by
        // 1440 screen.
        Application.persistentDataPath = persistent;
        Screen.width = 720;
        Screen.height = 1440;
        Screen.safeArea = new Rect(0, 0, 720, 1350);
        var config = ScriptableObject.CreateInstance<AdpConfig>();
        config.InsertAdpData(50);
        EngineHost.Assets["Assets/Resources/Snapshot/AdpConfig.asset"] = config;

        var root = new GameObject("UIRoot", typeof(RectTransform));
        ((RectTransform)root.transform).sizeDelta = new Vector2(720, 1440);
        // The root stays inactive while the CanvasScaler, snapshot, bundles and assets map are set
        // up; activating it later starts the manager against the finished setup. Reading
        // CanvasScaler right after AddComponent shows that adding the manager brings a scaler with
        // it.
        root.SetActive(false);
        var manager = root.AddComponent<CanvasAdpManager>();
        root.GetComponent<CanvasScaler>().referenceResolution = new Vector2(720, 1280);
        manager.useSaveArea = true;
        GameObject panel = UI("Panel", root.transform, new Vector2(10, 20), new Vector2(200, 1000));
        GameObject inner = UI("Inner", UI("UIRt", root.transform, Vector2.zero, new Vector2(720, 1440)).transform, Vector2.zero, new Vector2(100, 500));
        var snap = ScriptableObject.CreateInstance<SnapData>();
        // The snapshot records Panel at (10,20). Moving it to zero afterwards makes the restore
        // visible.
        snap.SetSnapData(panel);
        panel.transform.localPosition = Vector3.zero;
        // Each assets-map line is "bundle name|path under Resources". Here it points the 50
        // snapshot at snapshot.assetbundle.
        PatchPartsTests.Bundle(persistent, "assetsmap.bytes.assetbundle", ("Assets/Resources/AssetsMap.bytes", "snapshot.assetbundle|Snapshot/50.asset"));
        PatchPartsTests.Bundle(persistent, "snapshot.assetbundle", ("Assets/Resources/Snapshot/50.asset", "asset"));
        EngineHost.Assets["Assets/Resources/Snapshot/50.asset"] = snap;
        foreach (string name in new[] { "assetsmap.bytes.assetbundle", "snapshot.assetbundle" })
            ResourceManager.Instance.AddAssetBundle(AssetBundle.LoadFromFile(AssetBundleUtility.GetPersistentDataPath(name)));
        ResourceManager.Instance.InitAssetsMap();

        root.SetActive(true);
        Frames(1);
        // The reference height is 1280 against a screen of 1440. That gives (1 - 1280/1440)/2 ≈
        // 0.0556, so match = 0.5 - 0.0556 ≈ 0.4444. The 90 rows outside the safe area are 6.25% of
        // 1440, so Panel's 1000 becomes 937.5 and Inner's 500 becomes 468.75.
        Assert.Equal(0.5f - (1 - 1280f / 1440) / 2, root.GetComponent<CanvasScaler>().matchWidthOrHeight, 4);
        Assert.Equal(new Vector3(10, 20, 0), panel.transform.localPosition);
        Assert.Equal(1000 - 1000 * 90f / 1440, ((RectTransform)panel.transform).rect.height, 3);
        Assert.Equal(500 - 500 * 90f / 1440, ((RectTransform)inner.transform).rect.height, 3);

        // The second manager runs on a 720 by 1280 screen without useSaveArea set. Its Panel keeps
        // position (5,5) and height 10, so it is neither restored nor cut.
        Screen.height = 1280;
        var other = new GameObject("Other", typeof(RectTransform));
        GameObject still = UI("Panel", other.transform, new Vector2(5, 5), new Vector2(10, 10));
        other.AddComponent<CanvasAdpManager>();
        Frames(1);
        Assert.Equal(new Vector3(5, 5, 0), still.transform.localPosition);
        Assert.Equal(10, ((RectTransform)still.transform).rect.height);
    }

    [Fact]
    public void AdpConfigKeepsHalfOpenBandsSortedAndClipsAgainstTheNearestNeighbours()
    {
        // Values are inserted out of order but stored sorted. GetConfig(55.5) lands in the 56
        // band, while 56.5 and 70 land in none. GetSibling returns the neighbours on either side:
        // 57.7 sits between 56 and 60, and 49 lies below all bands, so its first neighbour is
        // null.
        var config = ScriptableObject.CreateInstance<AdpConfig>();
        foreach (float v in new[] { 60f, 50f, 56f }) config.InsertAdpData(v);
        Assert.Equal(new[] { 50f, 56f, 60f }, config.list.Select(d => d.value));
        Assert.Equal("56", config.GetConfig(55.5f));
        Assert.Null(config.GetConfig(56.5f));
        Assert.Null(config.GetConfig(70));
        Assert.Equal(new[] { 56f, 60f }, config.GetSibling(57.7f).Select(d => d.value));
        Assert.Equal(new AdpConfig.AdpData[] { null, config.list[0] }, config.GetSibling(49));

        // A new value and its neighbour meet at their midpoint. Inserting 56.3 next to 56 sets
        // both edges to 56.15, and 59.8 meets 60 at 59.9. Then 56.2, between 56 and 56.3, gets min
        // (56+56.2)/2 = 56.1 and max (56.2+56.3)/2 = 56.25.
        AdpConfig.AdpData below = config.InsertAdpData(56.3f);
        Assert.Equal((56.15f, 56.15f), (config.list[1].maxRange, below.minRange), new ApproxComparer());
        AdpConfig.AdpData above = config.InsertAdpData(59.8f);
        Assert.Equal((59.9f, 59.9f), (above.maxRange, config.list[4].minRange), new ApproxComparer());
        AdpConfig.AdpData between = config.InsertAdpData(56.2f);
        Assert.Equal((56.1f, 56.25f), (between.minRange, between.maxRange), new ApproxComparer());

        // GetConfig matches on the ranges, not on value. A band appended out of order whose range
        // covers 50 is returned for 50 ahead of the band whose value is 50.
        config.list.Add(new AdpConfig.AdpData { value = 70, minRange = 49, maxRange = 51 });
        Assert.Equal("70", config.GetConfig(50));
    }

    private class ApproxComparer : IEqualityComparer<(float, float)>
    {
        /// <summary>
        /// Float midpoints such as 56.15 are inexact, hence the 1e-4 tolerance. The constant hash
        /// sends every comparison to Equals.
        /// </summary>
        public bool Equals((float, float) a, (float, float) b) { return Math.Abs(a.Item1 - b.Item1) < 1e-4 && Math.Abs(a.Item2 - b.Item2) < 1e-4; }
        public int GetHashCode((float, float) a) { return 0; }
    }

    [Fact]
    public void SnapshotsRecordRestoreAndCombine()
    {
        EngineHost.Reset();
        var root = new GameObject("Root", typeof(RectTransform));
        GameObject list = UI("List", root.transform, new Vector2(1, 2), new Vector2(30, 40), typeof(VerticalLayoutGroup));
        GameObject grid = UI("Grid", root.transform, new Vector2(3, 4), new Vector2(50, 60), typeof(GridLayoutGroup));
        list.GetComponent<VerticalLayoutGroup>().spacing = 8;
        list.GetComponent<VerticalLayoutGroup>().padding.left = 4;
        grid.GetComponent<GridLayoutGroup>().cellSize = new Vector2(20, 20);
        grid.GetComponent<GridLayoutGroup>().constraintCount = 3;
        var min = ScriptableObject.CreateInstance<SnapData>();
        // Recording list a second time replaces its entry rather than adding one, so the count
        // stays at one per object. The JsonUtility round trip shows that spacing, cell size and
        // constraint count serialize.
        min.SetSnapData(list);
        min.SetSnapData(grid);
        list.transform.localScale = new Vector3(2, 2, 2);
        min.SetSnapData(list);
        Assert.Equal(2, min.SnapList.Count);
        SnapObject[] saved = min.SnapList.Select(o => JsonUtility.FromJson<SnapObject>(JsonUtility.ToJson(o))).ToArray();
        Assert.Equal((8f, new Vector2(20, 20), 3), (saved[0].spacing, saved[1].cellSize, saved[1].constraintCount));

        list.transform.localScale = Vector3.one;
        ((RectTransform)list.transform).sizeDelta = new Vector2(1, 1);
        list.GetComponent<VerticalLayoutGroup>().spacing = 0;
        list.GetComponent<VerticalLayoutGroup>().padding.left = 9;
        grid.GetComponent<GridLayoutGroup>().cellSize = Vector2.zero;
        // Restoring brings back scale, size, spacing, cell size and padding.
        min.GetSnapData(list);
        min.GetSnapData(grid);
        Assert.Equal((new Vector3(2, 2, 2), new Vector2(30, 40), 8f), (list.transform.localScale, ((RectTransform)list.transform).sizeDelta, list.GetComponent<VerticalLayoutGroup>().spacing));
        Assert.Equal(new Vector2(20, 20), grid.GetComponent<GridLayoutGroup>().cellSize);
        Assert.Equal(4, list.GetComponent<VerticalLayoutGroup>().padding.left);
        // A second restore after padding changes again still gives 4, so restoring does not use up
        // the saved value.
        list.GetComponent<VerticalLayoutGroup>().padding.left = 9;
        min.GetSnapData(list);
        Assert.Equal(4, list.GetComponent<VerticalLayoutGroup>().padding.left);

        var max = ScriptableObject.CreateInstance<SnapData>();
        list.transform.localPosition = new Vector3(11, 22, 0);
        max.SetSnapData(list);
        // The position is interpolated as 1 + (11-1)*0.25 = 3.5 and 2 + (22-2)*0.25 = 7, moving
        // from the second snapshot toward the first by the weight. The result holds a single
        // entry: list, the only object recorded in both.
        SnapData mid = SnapData.Combine(max, min, 0.25f);
        Assert.Single(mid.SnapList);
        Assert.Equal(new Vector3(3.5f, 7, 0), mid.SnapList[0].localPosition);

        // After the rename, restore finds no entry for the object and leaves it at zero.
        list.name = "Renamed";
        list.transform.localPosition = Vector3.zero;
        min.GetSnapData(list);
        Assert.Equal(Vector3.zero, list.transform.localPosition);

        // The hash is uppercase hex; this is the well-known MD5 of "abc". Both buttons are named
        // "Btn" under different parents, yet each restores its own x. So entries are told apart by
        // more than the object's own name.
        Assert.Equal("900150983CD24FB0D6963F7D28E17F72", SnapObject.CalculateMD5Hash("abc"));
        GameObject shop = UI("Btn", UI("商店", root.transform, Vector2.zero, Vector2.one).transform, new Vector2(5, 0), Vector2.one);
        GameObject bag = UI("Btn", UI("背包", root.transform, Vector2.zero, Vector2.one).transform, new Vector2(7, 0), Vector2.one);
        min.SetSnapData(shop);
        min.SetSnapData(bag);
        shop.transform.localPosition = bag.transform.localPosition = Vector3.zero;
        min.GetSnapData(shop);
        min.GetSnapData(bag);
        Assert.Equal((new Vector3(5, 0, 0), new Vector3(7, 0, 0)), (shop.transform.localPosition, bag.transform.localPosition));

        // Title is recorded with centred anchors and pivot. After moving them to the top-right,
        // restore returns anchors, pivot, anchoredPosition (0,30) and size 40 by 10.
        var title = (RectTransform)UI("Title", root.transform, Vector2.zero, new Vector2(40, 10)).transform;
        title.anchoredPosition = new Vector2(0, 30);
        min.SetSnapData(title.gameObject);
        title.anchorMin = new Vector2(0, 1);
        title.anchorMax = title.pivot = Vector2.one;
        title.anchoredPosition = new Vector2(-3, -20);
        min.GetSnapData(title.gameObject);
        Assert.Equal((new Vector2(0, 30), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f)), (title.anchoredPosition, title.anchorMin, title.anchorMax));
        Assert.Equal((new Vector2(0.5f, 0.5f), new Vector2(40, 10)), (title.pivot, title.rect.size));
    }

    [Fact]
    public void ImageViewerMovesHidesAndReportsItsIndex()
    {
        EngineHost.Reset();
        Screen.width = 720;
        var root = new GameObject("Viewer", typeof(RectTransform));
        root.SetActive(false);
        for (int i = 0; i < 4; i++) UI("Node" + i, root.transform, Vector2.zero, new Vector2(10, 10), typeof(Image));
        var viewer = root.AddComponent<ImageViewer>();
        // Nodes are laid out 100 apart relative to the current index: at index 1, node 0 sits at
        // -100 and node 3 at 200. Node 3 is active two steps from the index and hidden three steps
        // away, at index 0.
        viewer.posOffset = 100;
        viewer.colorOffset = new Color(0, 0, 0, 0.4f);
        root.SetActive(true);
        var changes = new List<int>();
        viewer.OnValueChanged.AddListener(changes.Add);
        Transform Node(int i) => root.transform.Find("Node" + i);

        viewer.SetIndex(1);
        Assert.Equal((new Vector3(-100, 0, 0), new Vector3(200, 0, 0)), (Node(0).localPosition, Node(3).localPosition));
        Assert.True(Node(3).gameObject.activeSelf);
        viewer.SetIndex(0);
        Assert.False(Node(3).gameObject.activeSelf);

        viewer.SetIndexAnimation(2);
        Frames(12);
        Assert.Equal(2, viewer.Value);

        // The drag moves 252 pixels left across the 720-wide screen. Ending it pages on from 2 to
        // 3 and centres node 3. Each of the four moves fires OnValueChanged once, giving 1, 0, 2,
        // 3.
        var drag = new PointerEventData(null) { pressPosition = new Vector2(400, 0), position = new Vector2(148, 0) };
        viewer.OnDrag(drag);
        viewer.OnEndDrag(drag);
        Frames(12);
        Assert.Equal(3, viewer.Value);
        Assert.Equal(Vector3.zero, Node(3).localPosition);
        Assert.Equal(new[] { 1, 0, 2, 3 }, changes);
    }

    private class SubmitProbe : MonoBehaviour, ISubmitHandler
    {
        public int submits;
        public void OnSubmit(BaseEventData eventData) { submits++; }
    }

    [Fact]
    public void TouchEventComKeepsOneHandlerAnEventAndPassesEventsToTheObjectBelow()
    {
        EngineHost.Reset();
        new GameObject("EventSystem").AddComponent<EventSystem>();
        var canvas = new GameObject("Canvas", typeof(RectTransform));
        // Below and Above overlap at the same spot. The raycast in the event data names Above,
        // while only Below has listeners and the submit probe.
        GameObject below = UI("Below", canvas.transform, new Vector2(50, 50), new Vector2(100, 100), typeof(Image), typeof(TouchEventCom), typeof(SubmitProbe));
        GameObject above = UI("Above", canvas.transform, new Vector2(50, 50), new Vector2(100, 100), typeof(Image), typeof(TouchEventCom));
        var heard = new List<string>();
        var com = below.GetComponent<TouchEventCom>();
        com.AddClickListener(d => heard.Add("first click"));
        // Only "click" is heard, never "first click", so a second AddClickListener replaces the
        // first handler. Begin fires ahead of down, and end ahead of up.
        com.AddClickListener(d => heard.Add("click"));
        com.AddClickBeginListener(d => heard.Add("begin"));
        com.AddClickEndListener(d => heard.Add("end"));
        com.AddPointerDownListener(d => heard.Add("down"));
        com.AddPointerUpListener(d => heard.Add("up"));
        com.AddDragListener(d => heard.Add("drag"));

        // The Pass methods send each event on to the object under the hit one, which is why
        // Below's handlers and probe receive events aimed at Above.
        var data = new PointerEventData(EventSystem.current) { position = new Vector2(50, 50), pointerCurrentRaycast = new RaycastResult { gameObject = above } };
        TouchEventCom.PassEventPointerDown(data, ExecuteEvents.pointerDownHandler);
        TouchEventCom.PassEventPointerUp(data, ExecuteEvents.pointerUpHandler);
        TouchEventCom.PassEventClick(data, ExecuteEvents.pointerClickHandler);
        TouchEventCom.PassEventSubmit(data, ExecuteEvents.submitHandler);
        com.OnDrag(data);
        Assert.Equal(new[] { "begin", "down", "end", "up", "click", "drag" }, heard);
        Assert.Equal(1, below.GetComponent<SubmitProbe>().submits);

        heard.Clear();
        // After RemoveAllListeners, calling the handlers directly produces nothing.
        com.RemoveAllListeners();
        com.OnPointerDown(data);
        com.OnPointerUp(data);
        com.OnPointerClick(data);
        com.OnDrag(data);
        Assert.Empty(heard);

        // With the pointer at (50,50), Below contains it and the canvas counts through its child,
        // though not by its own rect. At (500,500) no child contains it.
        Input.mousePosition = new Vector3(50, 50, 0);
        Assert.True(UIUtility.IsContains(below.transform));
        Assert.True(UIUtility.IsContainsChild(canvas.transform));
        Assert.False(UIUtility.IsContains(canvas.transform));
        Input.mousePosition = new Vector3(500, 500, 0);
        Assert.False(UIUtility.IsContainsChild(canvas.transform));
    }

    [Fact]
    public void CollisionMessagesReachTheAssignedDelegates()
    {
        EngineHost.Reset();
        var go = new GameObject("body");
        var com = go.AddComponent<CollisionCom>();
        var heard = new List<string>();
        // Only assigned delegates fire. The OnTriggerExit and OnCollisionStay2D messages, which
        // have none, pass without error, and the 2D collision reaches its handler with its
        // gameObject intact.
        com.triggerEnter = c => heard.Add("triggerEnter");
        com.triggerStay2D = c => heard.Add("triggerStay2D");
        com.collisionExit = c => heard.Add("collisionExit");
        com.collisionEnter2D = c => heard.Add("collisionEnter2D " + c.gameObject.name);
        go.SendMessage("OnTriggerEnter", new GameObject("a").AddComponent<Collider>());
        go.SendMessage("OnTriggerStay2D", new GameObject("b").AddComponent<Collider2D>());
        go.SendMessage("OnCollisionExit", new Collision());
        go.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = go });
        go.SendMessage("OnTriggerExit", new GameObject("c").AddComponent<Collider>());
        go.SendMessage("OnCollisionStay2D", new Collision2D());
        Assert.Equal(new[] { "triggerEnter", "triggerStay2D", "collisionExit", "collisionEnter2D body" }, heard);
    }

    [Fact]
    public void GradientColoursVerticesFromBottomToTopThroughTheCentre()
    {
        EngineHost.Reset();
        var gradient = new GameObject("label").AddComponent<Gradient>();
        // The vertices sit at y 0, 5 and 10. At the default centre the middle vertex gets half the
        // top colour, (100,50,0).
        gradient.bottomColor = new Color32(0, 0, 0, 255);
        gradient.topColor = new Color32(200, 100, 0, 255);
        VertexHelper Mesh()
        {
            var vh = new VertexHelper();
            foreach (float y in new[] { 0f, 5f, 10f }) vh.AddVert(new UIVertex { position = new Vector3(0, y, 0) });
            return vh;
        }
        Color32[] Colours(VertexHelper vh)
        {
            return Enumerable.Range(0, 3).Select(i => { var v = new UIVertex(); vh.PopulateUIVertex(ref v, i); return v.color; }).ToArray();
        }
        VertexHelper mesh = Mesh();
        gradient.ModifyMesh(mesh);
        Assert.Equal("RGBA(0, 0, 0, 255) RGBA(100, 50, 0, 255) RGBA(200, 100, 0, 255)", string.Join(" ", Colours(mesh)));
        // Centre 0 gives every vertex the bottom colour, and centre 1 gives every vertex the top
        // colour.
        gradient.center = 0;
        gradient.ModifyMesh(mesh = Mesh());
        Assert.All(Colours(mesh), c => Assert.Equal("RGBA(0, 0, 0, 255)", c.ToString()));
        gradient.center = 1;
        gradient.ModifyMesh(mesh = Mesh());
        Assert.All(Colours(mesh), c => Assert.Equal("RGBA(200, 100, 0, 255)", c.ToString()));
    }

    [Fact]
    public void EffectsPutMaterialsWithTheirFieldsOnTheImage()
    {
        EngineHost.Reset();
        var go = new GameObject("logo");
        go.SetActive(false);
        var image = go.AddComponent<Image>();
        var flash = go.AddComponent<SetLogoFlash>();
        // Values are set while the object is inactive, so enabling copies them to the image's
        // material. Width 0.2 and the white flash colour come from defaults not set here.
        flash.angle = 30;
        flash.interval = 5;
        go.SetActive(true);
        Assert.Equal((30f, 0.2f, 5f), (image.material.GetFloat("_Angle"), image.material.GetFloat("_Width"), image.material.GetFloat("_Interval")));
        Assert.Equal(Color.white, image.material.GetColor("_FlashColor"));
        // A second effect on the same image writes its own fields: magnitude 1, inverse wave
        // length 10, speed 0.5.
        go.AddComponent<SetWaterShake>();
        Assert.Equal((1f, 10f, 0.5f), (image.material.GetFloat("_Magnitude"), image.material.GetFloat("_InvWaveLength"), image.material.GetFloat("_Speed")));
        // Adding the effect to an object without an Image completes without throwing.
        new GameObject("bare").AddComponent<SetWaterShake>();

        var rim = new GameObject("rim");
        rim.SetActive(false);
        var rimImage = rim.AddComponent<Image>();
        // With Rate 1, eleven frames bring _angle to 0.78.
        rim.AddComponent<ControlAngleRimlight>().Rate = 1;
        rim.SetActive(true);
        Material rimMat = rimImage.material;
        Frames(11);
        Assert.Equal(0.78f, rimMat.GetFloat("_angle"), 3);
        // Once disabled, the angle stops changing and the image is given a different material.
        rim.SetActive(false);
        Frames(5);
        Assert.Equal(0.78f, rimMat.GetFloat("_angle"), 3);
        Assert.NotSame(rimMat, rimImage.material);

        var grey = new Material(Shader.Find("UI/Grey"));
        var g = new GameObject("grey");
        g.SetActive(false);
        var greyImage = g.AddComponent<Image>();
        // TurnGrey sets its grey material on enable and replaces it on disable.
        g.AddComponent<TurnGrey>().grey = grey;
        g.SetActive(true);
        Assert.Same(grey, greyImage.material);
        g.SetActive(false);
        Assert.NotSame(grey, greyImage.material);

        // The component itself brings an Image, and one frame later the threshold is copied onto
        // it.
        var hit = new GameObject("hit").AddComponent<AlphaHitTestMinimumThreshold>();
        hit.alpha = 0.3f;
        Frames(1);
        Assert.Equal(0.3f, hit.GetComponent<Image>().alphaHitTestMinimumThreshold);
    }

    [Fact]
    public void TextMaxWidthWrapsWideTextAndFitsNarrowText()
    {
        EngineHost.Reset();
        GameObject text = UI("Text", null, Vector2.zero, new Vector2(150, 30), typeof(Text), typeof(ContentSizeFitter), typeof(TextMaxWidth));
        Frames(1);
        // The 150-wide text is over the width limit, so the fitter is switched to unconstrained
        // and sizeDelta becomes (100,0).
        text.GetComponent<TextMaxWidth>().CheckTheSize();
        Frames(2);
        Assert.Equal(ContentSizeFitter.FitMode.Unconstrained, text.GetComponent<ContentSizeFitter>().horizontalFit);
        Assert.Equal(new Vector2(100, 0), ((RectTransform)text.transform).sizeDelta);
        ((RectTransform)text.transform).sizeDelta = new Vector2(60, 30);
        // At 60 wide the text is under the limit, so horizontal fit returns to PreferredSize.
        text.GetComponent<TextMaxWidth>().CheckTheSize();
        Frames(2);
        Assert.Equal(ContentSizeFitter.FitMode.PreferredSize, text.GetComponent<ContentSizeFitter>().horizontalFit);
    }

    [Fact]
    public void ShadowMgrSetsUpAtStartAndCarriesRuntimeEdits()
    {
        EngineHost.Reset();
        var caster = new GameObject("caster");
        var shadow = caster.AddComponent<ShadowMgr>();
        shadow.m_shadowMat = new Material(Shader.Find("Shadow"));
        // The layer value 8 reaches camera.cullingMask unchanged. After the first frame the camera
        // renders into a 256-pixel texture that is also the material's _ShadowTex, both sizes are
        // 20, and depth is -100.
        shadow.m_layerCaster = 8;
        shadow.m_renderTextureSzie = 256;
        Frames(1);
        var camera = caster.GetComponent<Camera>();
        var projector = caster.GetComponent<Projector>();
        Assert.Same(camera.targetTexture, shadow.m_shadowMat.GetTexture("_ShadowTex"));
        Assert.Equal((256, 20f, 20f, 8, -100f), (camera.targetTexture.width, camera.orthographicSize, projector.orthographicSize, camera.cullingMask, camera.depth));
        Assert.Equal(("Mahjong/ShadowCaster", projector.farClipPlane), (camera.replacementShader.name, camera.farClipPlane));

        // Edits are ignored until isRuntimeModifyProps is true. The next frame then copies
        // projector size 5 and ignore layers 4.
        shadow.m_projectorSize = 5;
        Frames(1);
        Assert.Equal(20f, camera.orthographicSize);
        shadow.isRuntimeModifyProps = true;
        shadow.m_layerIgnoreReceiver = 4;
        Frames(1);
        Assert.Equal((5f, 5f, 4), (camera.orthographicSize, projector.orthographicSize, projector.ignoreLayers));
    }

    [Fact]
    public void CsGameToolSetsTexturesAndComputesWorldPositions()
    {
        EngineHost.Reset();
        var tool = new GameObject("tool").AddComponent<CsGameTool>();
        Assert.Same(tool, CsGameTool.ins);
        var mat = new Material(Shader.Find("UI/Default"));
        var tex = new Texture2D(2, 2);
        tool.SetMaterialTexture(mat, tex);
        Assert.Same(tex, mat.mainTexture);
        var parent = new GameObject("parent").transform;
        parent.localPosition = new Vector3(10, 0, 0);
        parent.localScale = new Vector3(2, 2, 2);
        // The local point (1,1,0) is scaled to (2,2,0), rotated 90° about z to (-2,2,0), then
        // offset by (10,0,0), giving (8,2,0).
        parent.localEulerAngles = new Vector3(0, 0, 90);
        Assert.Equal(new Vector3(8, 2, 0), tool.CalcGlobaPositionWithLocalPos(parent, new Vector3(1, 1, 0)));
    }
}
