/*
 * Tracks wood, rock and metal counts for up to four buildings and marks a building done once each
 * of its counts reaches 10. Start looks up the ResourceCollection on the ScriptManager object. The
 * buildingNrepaired methods then move resources from that stock into a building and, on
 * completion, swap the building's sprite and hide its button. buildingRepair adds any amounts
 * without touching the stock, and the show/hide methods toggle the per-building cost panels,
 * writing current counts over a fixed 10.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildingRepair : MonoBehaviour
{
    /// <summary>
    /// Set once a building's three counts all reach 10 and never cleared here; every repair path
    /// checks it first, so a done building takes no more resources.
    /// </summary>
    public bool building1Done;
    public bool building2Done;
    public bool building3Done;
    public bool building4Done;

    public Button building1;
    public Button building2;
    public Button building3;
    public Button building4;
    public GameObject panel1;
    public GameObject panel2;
    public GameObject panel3;
    /// <summary>
    /// Overwritten in Start with the object named ScriptManager, so any value assigned in the
    /// Inspector is replaced.
    /// </summary>
    public GameObject go;

    public GameObject building1Sprite;
    public GameObject building2Sprite;
    public GameObject building3Sprite;

    public Sprite building1fixed;
    public Sprite building2fixed;
    public Sprite building3fixed;

    /// <summary>
    /// Shared resource stock; it is null until Start runs, and each buildingNrepaired method reads
    /// and writes its amounts and texts.
    /// </summary>
    private ResourceCollection resCol;

    public Text paneltree1;
    public Text panelrock1;
    public Text panelmetal1;

    public Text paneltree2;
    public Text panelrock2;
    public Text panelmetal2;

    public Text paneltree3;
    public Text panelrock3;
    public Text panelmetal3;

    /// <summary>
    /// Per-building counts, compared against 10 in both repair paths; they can exceed 10, e.g. 5
    /// from buildingRepair plus a transfer of 10 gives 15.
    /// </summary>
    public int buildingTree1;
    public int buildingRock1;
    public int buildingMetal1;

    public int buildingTree2;
    public int buildingRock2;
    public int buildingMetal2;

    public int buildingTree3;
    public int buildingRock3;
    public int buildingMetal3;

    public int buildingTree4;
    public int buildingRock4;
    public int buildingMetal4;


    void Start()
    {
        // GameObject.Find returns null if no active object has this name, and the next line would
        // then throw.
        go = GameObject.Find("ScriptManager");
        resCol = go.GetComponent<ResourceCollection>();
    }

    /// <summary>
    /// Called by the repair methods as well as directly; it only writes the counts to the labels
    /// and never changes them.
    /// </summary>
    public void showPanel1()
    {
        panel1.SetActive(true);

        // The denominator is fixed text, and counts above 10 show as they are, e.g. 15 wood
        // displays as 15/10.
        paneltree1.text = buildingTree1 + "/10";
        panelrock1.text = buildingRock1 + "/10";
        panelmetal1.text = buildingMetal1 + "/10";
    }

    public void showPanel2()
    {
        panel2.SetActive(true);

        paneltree2.text = buildingTree2 + "/10";
        panelrock2.text = buildingRock2 + "/10";
        panelmetal2.text = buildingMetal2 + "/10";
    }

    public void showPanel3()
    {
        panel3.SetActive(true);

        paneltree3.text = buildingTree3 + "/10";
        panelrock3.text = buildingRock3 + "/10";
        panelmetal3.text = buildingMetal3 + "/10";
    }

    /// <summary>
    /// Only deactivates the panel; counts and labels stay as they are.
    /// </summary>
    public void hidePanel1()
    {
        panel1.SetActive(false);
    }

    public void hidePanel2()
    {
        panel2.SetActive(false);
    }

    public void hidePanel3()
    {
        panel3.SetActive(false);
    }
    /// <summary>
    /// Adds the given amounts to one building's counts (1 to 4; any other number does nothing). It
    /// is marked done once all three counts reach 10, e.g. 8 + 5 = 13 wood counts as reached.
    /// </summary>
    public void buildingRepair(int building, int tree, int rock, int metal)
    {
    // building1
        if (building == 1)
        {
            // Once done, further calls for this building add nothing, so its counts stay at their
            // completion values.
            if (!building1Done)
            {
                buildingTree1 += tree;
                buildingRock1 += rock;
                buildingMetal1 += metal;

                // All three must reach 10; e.g. 10 wood, 12 rock and 9 metal leave the flag false
                // until more metal arrives.
                if (buildingTree1 >= 10 && buildingRock1 >= 10 && buildingMetal1 >= 10)
                {
                    building1Done = true;
                }
            }
        }

    // building2
        if (building == 2)
        {
            if (!building2Done)
            {
                buildingTree2 += tree;
                buildingRock2 += rock;
                buildingMetal2 += metal;

                if (buildingTree2 >= 10 && buildingRock2 >= 10 && buildingMetal2 >= 10)
                {
                    building2Done = true;
                }
            }
        }

    // building3
        if (building == 3)
        {
            if (!building3Done)
            {
                buildingTree3 += tree;
                buildingRock3 += rock;
                buildingMetal3 += metal;

                if (buildingTree3 >= 10 && buildingRock3 >= 10 && buildingMetal3 >= 10)
                {
                    building3Done = true;
                }
            }
        }

    // building4
        if (building == 4)
        {
            // Building 4 has counts and a flag but no panel, sprite or button fields, so this
            // branch only changes numbers.
            if (!building4Done)
            {
                buildingTree4 += tree;
                buildingRock4 += rock;
                buildingMetal4 += metal;

                if (buildingTree4 >= 10 && buildingRock4 >= 10 && buildingMetal4 >= 10)
                {
                    building4Done = true;
                }
            }
        }
    }

    public void building1repaired()
    {
        // Each resource is checked on its own, so one call may fill wood but not rock; filled
        // counts persist, and a later call only tops up what is still under 10.
        if (!building1Done)
        {
            // Moves 10 of each resource that the stock holds 10 of and the building still lacks: with
            // 14 wood, the building count goes from 0 to 10 and the stock drops to 4.
            if (resCol.treeAmount >= 10 && buildingTree1 < 10)
            {
                //fixing building
                buildingTree1 += 10;

                //resources decreasing
                resCol.treeAmount -= 10;
                // Refreshes the shared stock label here, because ResourceCollection updates it
                // only in its own click handler.
                resCol.treeText.text = "" + resCol.treeAmount;
            }
            if (resCol.rockAmount >= 10 && buildingRock1 < 10)
            {
                //fixing building
                buildingRock1 += 10;

                //resources decreasing
                resCol.rockAmount -= 10;
                resCol.rockText.text = "" + resCol.rockAmount;
            }
            if (resCol.metalAmount >= 10 && buildingMetal1 < 10)
            {
                //fixing building
                buildingMetal1 += 10;

                //resources decreasing
                resCol.metalAmount -= 10;
                resCol.metalText.text = "" + resCol.metalAmount;
            }
            // Checked after the transfers, so a call that supplies the last missing resource
            // completes the building in that same call.
            if (buildingTree1 >= 10 && buildingRock1 >= 10 && buildingMetal1 >= 10)
            {
                building1Done = true;
                building1Sprite.GetComponent<SpriteRenderer>().sprite = building1fixed;
                building1.gameObject.SetActive(false);
                Debug.Log("building1 : " + building1Done);
                // Showing then hiding leaves the panel inactive but rewrites its labels with the
                // final counts, e.g. 10/10 for each resource.
                showPanel1();
                hidePanel1();
            }
        }
    }

    public void building2repaired()
    {
        // Mirrors building1repaired, using the building 2 counts, flag, sprite, button and panel.
        if (!building2Done)
        {
            // Same spending rule as building 1: 10 leave the stock and the same 10 go to the building.
            if (resCol.treeAmount >= 10 && buildingTree2 < 10)
            {
                //fixing building
                buildingTree2 += 10;

                //resources decreasing
                resCol.treeAmount -= 10;
                resCol.treeText.text = "" + resCol.treeAmount;
            }
            if (resCol.rockAmount >= 10 && buildingRock2 < 10)
            {
                //fixing building
                buildingRock2 += 10;

                //resources decreasing
                resCol.rockAmount -= 10;
                resCol.rockText.text = "" + resCol.rockAmount;
            }
            if (resCol.metalAmount >= 10 && buildingMetal2 < 10)
            {
                //fixing building
                buildingMetal2 += 10;

                //resources decreasing
                resCol.metalAmount -= 10;
                resCol.metalText.text = "" + resCol.metalAmount;
            }
            if (buildingTree2 >= 10 && buildingRock2 >= 10 && buildingMetal2 >= 10)
            {
                building2Done = true;
                building2Sprite.GetComponent<SpriteRenderer>().sprite = building2fixed;
                building2.gameObject.SetActive(false);
                Debug.Log("building2: " + building2Done);
                // As for building 1, this pair refreshes the panel labels and leaves the panel
                // hidden.
                showPanel2();
                hidePanel2();
            }
        }
    }

    public void building3repaired()
    {
        // Mirrors building1repaired, using the building 3 counts, flag, sprite, button and panel.
        if (!building3Done)
        {
            // Same spending rule as building 1: 10 leave the stock and the same 10 go to the building.
            if (resCol.treeAmount >= 10 && buildingTree3 < 10)
            {
                //fixing building
                buildingTree3 += 10;

                //resources decreasing
                resCol.treeAmount -= 10;
                resCol.treeText.text = "" + resCol.treeAmount;
            }
            if (resCol.rockAmount >= 10 && buildingRock3 < 10)
            {
                //fixing building
                buildingRock3 += 10;

                //resources decreasing
                resCol.rockAmount -= 10;
                resCol.rockText.text = "" + resCol.rockAmount;
            }
            if (resCol.metalAmount >= 10 && buildingMetal3 < 10)
            {
                //fixing building
                buildingMetal3 += 10;

                //resources decreasing
                resCol.metalAmount -= 10;
                resCol.metalText.text = "" + resCol.metalAmount;
            }
            if (buildingTree3 >= 10 && buildingRock3 >= 10 && buildingMetal3 >= 10)
            {
                building3Done = true;
                building3Sprite.GetComponent<SpriteRenderer>().sprite = building3fixed;
                building3.gameObject.SetActive(false);
                Debug.Log("building3: " + building3Done);
                showPanel3();
                hidePanel3();
            }
        }
    }
}
