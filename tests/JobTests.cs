/*
 * Tests the game's scripts in the scenes that Player builds. Each test loads a scene with
 * Player.Load, or lets Player.Run load the menu, and so starts from a fresh GameObject.scene. It
 * then reaches the scripts on the ScriptManager object, calls their public methods directly or
 * runs frames with Player.Wait, and compares fields, Text labels or Player.Screen's listing with
 * expected values.
 */
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The engine's stand-in keeps one scene for the whole process, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// Screen's listing of a freshly loaded game, in creation order: the resource canvases, timers,
    /// buttons and panels start hidden and are left out, and Building4Button has no building sprite
    /// after it.
    /// </summary>
    const string BaseScreen = "ScriptManager Background=BaseBackground BaseCanvas Character=Character TreeText=0 RockText=0 MetalText=0 "
        + "Building1Button Building1=Building1Broken Building2Button Building2=Building2Broken Building3Button Building3=Building3Broken Building4Button";

    /// <summary>
    /// All three game scripts sit on ScriptManager, so this works only after Load(1); in the menu
    /// Find returns null and this throws.
    /// </summary>
    static T Script<T>() => GameObject.Find("ScriptManager").GetComponent<T>();
    /// <summary>
    /// Find skips inactive objects, so reading a hidden label throws NullReferenceException instead
    /// of returning its text.
    /// </summary>
    static string Shown(string name) => GameObject.Find(name).GetComponent<Text>().text;

    [Fact]
    public void StartButtonReplacesTheMenuWithTheGame()
    {
        // Touching Player runs its static constructor, which sets SceneManager.sceneLoader;
        // without it the LoadScene call inside StartGame would have no loader to call.
        Player.Load(0);
        GameObject.Find("Menu").GetComponent<MenuScripts>().StartGame();

        Assert.Null(GameObject.Find("Menu"));
        Assert.Equal(BaseScreen, Player.Screen());
    }

    [Fact]
    public void QuitButtonEndsTheStart()
    {
        StringWriter output = new StringWriter();
        // Run writes the menu screen first, then one line per input; ExitGame's quit stops the
        // loop before the second line, so only two lines are written and the menu stays loaded.
        Player.Run(new StringReader("Menu ExitGame\nMenu StartGame\n"), output);

        Assert.Equal(2, output.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries).Length);
        Assert.NotNull(GameObject.Find("Menu"));
    }

    [Fact]
    public void CollectingAddsOneOfThatResourceAndOtherNumbersNothing()
    {
        Player.Load(1);
        ResourceCollection resources = Script<ResourceCollection>();
        resources.resourceClick(1);
        resources.resourceClick(3);
        resources.resourceClick(3);
        // Resource 4 is expected to change nothing, so the counts end at 1 tree, 0 rock, 2 metal.
        resources.resourceClick(4);

        Assert.Equal(new[] { 1, 0, 2 }, new[] { resources.treeAmount, resources.rockAmount, resources.metalAmount });
        Assert.Equal(new[] { "1", "0", "2" }, new[] { Shown("TreeText"), Shown("RockText"), Shown("MetalText") });
    }

    [Fact]
    public void ChangingCanvasShowsOneResourceScreenOrTheBase()
    {
        Player.Load(1);
        Script<ResourceScreenChange>().changeCanvas(2);
        // On the rock screen the base canvas, its buttons and the character are hidden; TreeText
        // and MetalText stay listed because they have no parent canvas.
        Assert.Equal("ScriptManager Background=RockBackground TreeText=0 RockCanvas RockTimer=10 RockButton RockText=0 MetalText=0", Player.Screen());

        Script<ResourceScreenChange>().changeCanvas(0);
        Assert.Equal(BaseScreen, Player.Screen());
    }

    [Fact]
    public void ScreenTimerCountsDownReturnsToBaseAndStartsAgainAtTen()
    {
        Player.Load(1);
        Script<ResourceScreenChange>().changeCanvas(1);
        // Four seconds are 40 frames of 0.1 seconds, and the label is expected to fall from 10 to
        // 6.
        Player.Wait(4);
        Assert.Equal("6", Shown("TreeTimer"));

        // Six more seconds bring the count to zero, which is expected to return to the base
        // screen.
        Player.Wait(6);
        Assert.Equal(BaseScreen, Player.Screen());

        Script<ResourceScreenChange>().changeCanvas(3);
        Player.Wait(1);
        Assert.Equal("9", Shown("MetalTimer"));

        // Leaving early by the base screen stops the countdown and the next screen starts at 10.
        Script<ResourceScreenChange>().changeCanvas(0);
        Script<ResourceScreenChange>().changeCanvas(2);
        Player.Wait(1);
        Assert.Equal("9", Shown("RockTimer"));
    }

    [Fact]
    public void PanelShowsTheBuildingsCountsAndHides()
    {
        Player.Load(1);
        BuildingRepair repair = Script<BuildingRepair>();
        repair.buildingRepair(2, 3, 0, 1);
        repair.showPanel2();
        Assert.Equal(new[] { "3/10", "0/10", "1/10" }, new[] { Shown("Panel2Tree"), Shown("Panel2Rock"), Shown("Panel2Metal") });

        repair.hidePanel2();
        Assert.Null(GameObject.Find("Panel2"));
    }

    [Fact]
    public void HoverShowsAndHidesThePanelOnlyWhileTheButtonIsInteractable()
    {
        Player.Load(1);
        EventTriggerOverride hover = GameObject.Find("Building1Button").GetComponent<EventTriggerOverride>();
        hover.OnPointerEnter(new PointerEventData());
        Assert.NotNull(GameObject.Find("Panel1"));
        hover.OnPointerExit(new PointerEventData());
        Assert.Null(GameObject.Find("Panel1"));

        hover.GetComponent<Button>().interactable = false;
        hover.OnPointerEnter(new PointerEventData());
        Assert.Null(GameObject.Find("Panel1"));
    }

    /// <summary>
    /// Each resource is clicked its count of times, 1 for tree, 2 for rock and 3 for metal, adding
    /// to the stock already held.
    /// </summary>
    static ResourceCollection Collected(int tree, int rock, int metal)
    {
        ResourceCollection resources = Script<ResourceCollection>();
        for (int resource = 1; resource <= 3; resource++)
        {
            for (int count = new[] { tree, rock, metal }[resource - 1]; count > 0; count--)
            {
                resources.resourceClick(resource);
            }
        }
        return resources;
    }

    [Fact]
    public void RepairMovesTenOfEachResourceFromTheStockAndFinishesTheBuilding()
    {
        Player.Load(1);
        // With 14, 10 and 10 in stock, repair moves 10 of each and leaves 4, 0 and 0.
        ResourceCollection resources = Collected(14, 10, 10);
        BuildingRepair repair = Script<BuildingRepair>();
        repair.building1repaired();

        Assert.Equal(new[] { 10, 10, 10 }, new[] { repair.buildingTree1, repair.buildingRock1, repair.buildingMetal1 });
        Assert.Equal(new[] { 4, 0, 0 }, new[] { resources.treeAmount, resources.rockAmount, resources.metalAmount });
        Assert.Equal(new[] { "4", "0", "0" }, new[] { Shown("TreeText"), Shown("RockText"), Shown("MetalText") });
        Assert.Equal("Building1Repaired", GameObject.Find("Building1").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Null(GameObject.Find("Building1Button"));
        Assert.Null(GameObject.Find("Panel1"));

        // Stock becomes 10 of each, and repairing a finished building is expected to take none of
        // it.
        Collected(6, 10, 10);
        repair.building1repaired();
        Assert.Equal(new[] { 10, 10, 10 }, new[] { resources.treeAmount, resources.rockAmount, resources.metalAmount });
    }

    [Fact]
    public void RepairSpendsOnlyWhatTheStockHoldsTenOfAndTheBuildingLacks()
    {
        Player.Load(1);
        // Only rock reaches 10, so only rock moves: 9 tree stays below 10 and there is no metal.
        ResourceCollection resources = Collected(9, 10, 0);
        BuildingRepair repair = Script<BuildingRepair>();
        repair.building2repaired();
        Assert.Equal(new[] { 0, 10, 0 }, new[] { repair.buildingTree2, repair.buildingRock2, repair.buildingMetal2 });
        Assert.False(repair.building2Done);

        // Stock becomes 10 of each; the building still lacks tree and metal, so those move and the
        // 10 rock stays.
        Collected(1, 10, 10);
        repair.building2repaired();
        Assert.Equal(new[] { 0, 10, 0 }, new[] { resources.treeAmount, resources.rockAmount, resources.metalAmount });
        Assert.True(repair.building2Done);
    }

    [Fact]
    public void AddingToABuildingFinishesItOnceEachCountReachesTen()
    {
        Player.Load(1);
        BuildingRepair repair = Script<BuildingRepair>();
        repair.buildingRepair(4, 8, 10, 10);
        // Tree reaches 13 while rock and metal are already 10, which finishes building 4.
        repair.buildingRepair(4, 5, 0, 0);
        Assert.True(repair.building4Done);

        repair.buildingRepair(4, 1, 1, 1);
        // Adding to a finished building, or to number 5, is expected to change no count at all.
        repair.buildingRepair(5, 1, 1, 1);
        Assert.Equal(new[] { 13, 10, 10 }, new[] { repair.buildingTree4, repair.buildingRock4, repair.buildingMetal4 });
        Assert.False(repair.building1Done || repair.building2Done || repair.building3Done);
        Assert.Equal(0, repair.buildingTree1 + repair.buildingTree2 + repair.buildingTree3);
    }
}
