using UnityEngine;
using UnityEngine.UI;

public class ResourceCollection : MonoBehaviour
{
    /*
     * Collecting resources in each resource menu in resource collection screens.
     */
    public Button treeBtn;          //tree button
    public Button rockBtn;          //rock button
    public Button metalBtn;         //metal button

    //text variables for different resources
    public Text treeText;
    public Text rockText;
    public Text metalText;

    public int treeAmount;
    public int rockAmount;
    public int metalAmount;

    /// <summary>
    /// 1 adds one wood, 2 one rock, 3 one metal, and updates that resource's text. Any other number
    /// does nothing.
    /// </summary>
    public void resourceClick(int resource)
    {
        //Collecting resources.
        if (resource == 1)
        {
            treeAmount++;
            treeText.text = "" + treeAmount;

        }
        if (resource == 2)
        {
            rockAmount++;
            rockText.text = "" + rockAmount;
        }

        if (resource == 3)
        {
            metalAmount++;
            metalText.text = "" + metalAmount;
        }
       
    }
    void Update()
    {
    }
}
