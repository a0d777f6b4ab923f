using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Passes hover enter and exit events to the EventTrigger entries only while the Button on the same
/// object is interactable.
/// </summary>
public class EventTriggerOverride : EventTrigger
{
    public Button _button;
    public Button button
    {
        get
        {
            // Caches the Button from the same object the first time it is used. If that object has
            // no Button, the hover handlers below throw.
            if (_button == null)
            {
                _button = Get();
            }
            return _button;
        }
    }

    Button Get() // tulee komennon GetComponent<Button>() tulos
    {
        return GetComponent<Button>();
    }

    public override void OnPointerEnter(PointerEventData eventData) // OnHover tapahtuu
    {

        if (button.interactable == false) // jos nappi ei ole käytettävissä, ei tehdä mitään
        {
            return;
        }

        base.OnPointerEnter(eventData);

        Debug.Log("On Enter");
    }

    public override void OnPointerExit(PointerEventData eventData) // OffHover tapahtuu
    {

        if (button.interactable == false) // jos nappi ei ole käytettävissä, ei tehdä mitään
        {
            return;
        }

        base.OnPointerExit(eventData);

        Debug.Log("On Exit");
    }
}
