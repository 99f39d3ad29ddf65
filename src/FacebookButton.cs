using UnityEngine;

public class FacebookButton : MonoBehaviour
{
    /// <summary>
    /// Subscribers are notified on tap; with no subscribers the tap does nothing.
    /// </summary>
    public event ClickAction OnClicked;
    public delegate void ClickAction();

    // Use this for initialization
    void Start ()
    {
        
    }

    // Update is called once per frame
    void Update ()
    {    
        
    }

    private void OnClick()
    {
        if (OnClicked != null)
            OnClicked();
    }
}
