using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Switches between the base screen and three timed resource screens, which all share one
/// countdown.
/// </summary>
public class ResourceScreenChange : MonoBehaviour
{
    public Canvas baseCanvas;
    public Canvas treeCanvas;
    public Canvas rockCanvas;
    public Canvas metalCanvas;

    public Sprite rockBackground;
    public Sprite treeBackground;
    public Sprite metalBackground;
    public Sprite basebackground;
    public GameObject background;

    public GameObject building1;
    public GameObject building2;
    public GameObject building3;
    public GameObject character;

    public bool treeOpen;
    public bool rockOpen;
    public bool metalOpen;

    public Text timerText1;
    public Text timerText2;
    public Text timerText3;
    /// <summary>
    /// Shared countdown in seconds. It is reset to 10 when a screen times out or the base screen is
    /// shown, so each resource screen opened from the base screen gets the full 10 seconds.
    /// </summary>
    private float timer = 10f;

    /*
     * Changing canvas and background picture when clicking image.
     */
    public void changeCanvas(int i)
    {
        Debug.Log("Nappia painettiin");
        if (i == 0)
        {
            background.GetComponent<SpriteRenderer>().sprite = basebackground;
            baseCanvas.gameObject.SetActive(true);
            timerText1.gameObject.SetActive(false);
            timerText2.gameObject.SetActive(false);
            timerText3.gameObject.SetActive(false);

            rockCanvas.gameObject.SetActive(false);
            treeCanvas.gameObject.SetActive(false);
            metalCanvas.gameObject.SetActive(false);
            Debug.Log(timerText2.IsActive() + " timer2");

            building1.gameObject.SetActive(true);
            building2.gameObject.SetActive(true);
            building3.gameObject.SetActive(true);
            character.gameObject.SetActive(true);

            treeOpen = false;
            rockOpen = false;
            metalOpen = false;
            timer = 10;
        }

        if (i == 1)
        {
            treeOpen = true;
            background.GetComponent<SpriteRenderer>().sprite = treeBackground;
            baseCanvas.gameObject.SetActive(false);
            treeCanvas.gameObject.SetActive(true);
            timerText1.gameObject.SetActive(true);

            rockCanvas.gameObject.SetActive(false);
            metalCanvas.gameObject.SetActive(false);

            building1.gameObject.SetActive(false);
            building2.gameObject.SetActive(false);
            building3.gameObject.SetActive(false);
            character.gameObject.SetActive(false);
        }

        if (i == 2)
        {
            rockOpen = true;
            baseCanvas.gameObject.SetActive(false);
            treeCanvas.gameObject.SetActive(false);
            rockCanvas.gameObject.SetActive(true);
            timerText2.gameObject.SetActive(true);
            background.GetComponent<SpriteRenderer>().sprite = rockBackground;
            metalCanvas.gameObject.SetActive(false);

            building1.gameObject.SetActive(false);
            building2.gameObject.SetActive(false);
            character.gameObject.SetActive(false);
            building3.gameObject.SetActive(false);


            Debug.Log(timerText2.IsActive() + " timer2");
        }

        if (i == 3)
        {
            metalOpen = true;
            background.GetComponent<SpriteRenderer>().sprite = metalBackground;
            baseCanvas.gameObject.SetActive(false);
            treeCanvas.gameObject.SetActive(false);
            rockCanvas.gameObject.SetActive(false);
            metalCanvas.gameObject.SetActive(true);
            timerText3.gameObject.SetActive(true);

            building1.gameObject.SetActive(false);
            building2.gameObject.SetActive(false);
            character.gameObject.SetActive(false);
            building3.gameObject.SetActive(false);
        }
    }


    /*
     * Timer function, quitting back to main screen when timer ends.
     * Checks what resource canvases are open, counting timer with variable timer.
     * For each resource screen, there is different timer texts to show.
     * When timer ends, bool of resource screen is changed to false, and timer back to 10 seconds.
     */
    void Update()
    {
        // Each open flag subtracts deltaTime from the same timer. If two flags are true at once,
        // the countdown runs twice as fast.
        if (rockOpen == true)
        {
            //Timer running.
            timer -= Time.deltaTime;
            // Mathf.Round displays the remaining time as whole seconds, e.g. 9.6 is shown as 10.
            timerText2.text = "" + Mathf.Round(timer);
            //Timer ending when canvas is open.
            if (timer <= 0)
            {
                //changeCanvas() ends.
                changeCanvas(0);

                rockOpen = false;
                //timer back to start value.
                timer = 10;
            }
        }
        if (treeOpen == true)
        {
            //Timer running.
            timer -= Time.deltaTime;
            timerText1.text = "" + Mathf.Round(timer);
            //Timer ending when canvas is open.
            if (timer <= 0)
            {
                //changeCanvas() ends.
                changeCanvas(0);

                treeOpen = false;
                //timer back to start value.
                timer = 10;
            }
        }
        if (metalOpen == true)
        {
            //Timer running.
            timer -= Time.deltaTime;
            timerText3.text = "" + Mathf.Round(timer);
            //Timer ending when canvas is open.
            if (timer <= 0)
            {
                //changeCanvas() ends.
                changeCanvas(0);

                metalOpen = false;
                //timer back to start value.
                timer = 10;
            }
        }
    }
}
