/*
 * Base class for menu panels switched by PanelChanger. playTransition plays the object's
 * TweenTransform forward or back and calls Open or Close straight away. A shared activeTransitions
 * counter rises with each start and falls in OnTransitionEnd, which then lets PanelChanger check
 * its queue. Escape triggers the back button only while this panel is current and no transition is
 * running.
 */
using UnityEngine;

public class GUIPanel : MonoBehaviour
{
	protected PanelType PanelType;
	public static PanelType cameFrom;
	
	public Transform startPosition;
	
	public AudioClip mouseDownSound;
	
	
	protected virtual void Awake()
	{	
		mouseDownSound = (AudioClip)Resources.Load("Sound/menu_panel");
	}
	

	protected virtual void Start()
	{
        if (startPosition == null)
        {
            DT.LogWarning("'" + transform.name + "' Start position isn't specified");
            return;
        }
		this.transform.position = startPosition.position;
		this.transform.rotation = startPosition.rotation;
		this.transform.localScale = startPosition.localScale;
	}
	protected virtual void Update()
	{
		if (PanelChanger.currentPanelType == PanelType && PanelChanger.activeTransitions == 0 && Input.GetKeyDown(KeyCode.Escape))
			GameObject.Find("btn Back").SendMessage("OnClick");		
	}	
	
	protected virtual void Open() 
	{
		
		if (mouseDownSound != null)
		   NGUITools.PlaySound(mouseDownSound, Options.volumeSound);
		
		// Coming from or going to confirm, info, options or shop does not overwrite cameFrom, so
		// it keeps the panel visited before them.
		if (PanelChanger.currentPanelType == PanelType.CONFIRM || PanelChanger.prevPanelType == PanelType.CONFIRM)
			return;
				
		if (PanelChanger.currentPanelType == PanelType.INFO || PanelChanger.prevPanelType == PanelType.INFO)
			return;	
		
		if (PanelChanger.prevPanelType == PanelType.OPTIONS)
			return;
		
		if (PanelChanger.prevPanelType == PanelType.SHOP)
			return;
		
		cameFrom = PanelChanger.prevPanelType;
	}
	
	protected virtual void Close()
	{
		
	}
	public void playTransition(bool forward, float delay, float duration)
	{						
			PanelChanger.activeTransitions++;
						
			TweenTransform tt = this.gameObject.GetComponent<TweenTransform>();
							
			tt.delay = delay;
			tt.duration = duration;
			
			// The finish callback is wired only when none is set, so a receiver chosen in the
			// inspector is kept.
			if (tt.callWhenFinished == string.Empty)
			{
				tt.eventReceiver = this.gameObject;
				tt.callWhenFinished = "OnTransitionEnd";
			}
			
			tt.Play(forward);
			
			if (forward)
				Open();
			else
				Close();		
	}
	
	protected void OnTransitionEnd() 
	{
		PanelChanger.activeTransitions--;			
		PanelChanger.CheckTransitionsQueue();		
	}
	
	protected void alignDraggableCamera(GameObject camera) 
	{
		if (!camera)
        {
            Debug.LogError(NGUITools.GetHierarchy(this.gameObject) + " получили null объект в параметре, а нужен GameObject", this);
			return;
		}
		
		UIDraggableCamera draggableCamera;
		// Pressing and releasing the draggable camera once makes it run its press handling as if
		// touched; a missing object or component is only logged.
		if (draggableCamera = camera.GetComponent<UIDraggableCamera>())
		{            
			draggableCamera.Press(true);
			draggableCamera.Press(false);
		}
        else
        {            
            Debug.LogError("Не найден скрипт UIDraggableCamera в объекте " + NGUITools.GetHierarchy(camera), this);
			return;
        }
		
	}	
}
