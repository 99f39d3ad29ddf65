/*
 * Switches menus within independent groups so that one menu per group is shown at a time.
 * MenuSwitcher lazily builds one MenuGroupData per Groups value and rejects activate or deactivate
 * requests while a menu of that group is mid-transition. Activating a menu fades the current one
 * and pushes it on the group's stack, and deactivating hides the current one and unfades the menu
 * popped from the stack, so menus nest. Appearing or Fading records the target state in nextState
 * and plays a MenuActivator tween, and the matching _End callback commits that state when the
 * tween finishes, or at once when there is no enabled activator or the action is instant.
 */
using UnityEngine;
using System.Collections;

public class MenuSwitcher
{
	public enum Groups
	{
		Battle = 0,
	  	Weapon = 1
	}
	
	static System.Collections.Generic.Dictionary<Groups, MenuGroupData> groups = null;
	/// <summary>
	/// Reading menuGroups initialises the table on first use, so SwitchableMenu can query a group
	/// before any menu has been activated.
	/// </summary>
	public static System.Collections.Generic.Dictionary<Groups, MenuGroupData> menuGroups { get {if(!isInitiated) Init(); return groups;} }
	
	static bool isInitiated = false;

	public static void ActivateMenu(SwitchableMenu appearingMenu, bool atStartTime = false)
	{
		if(!isInitiated) Init();
		 
		if(DT.ObjectIsNull("MenuSwitcher", appearingMenu, "SwitchableMenu", "appearingMenu", null)) return;

		// The state check is skipped at start time because a menu authored as Appeared calls this
		// from its Start to register itself; otherwise only a Disappeared menu may be activated.
		if((!atStartTime) && (appearingMenu.state != SwitchableMenu.States.Disappeared)) {
			DT.LogError("MenuSwitcher", "Group {0}. Attempt to activate menu '{1}' with state {2}. Not passed.",
				appearingMenu.menuGroup, appearingMenu.name, appearingMenu.state); 
			return;
		}
		
		if(groups[appearingMenu.menuGroup].isGroupTransitionalTime) {
			DT.LogWarning("MenuSwitcher", "Group {0}. Attempt to activate menu during transitional time", appearingMenu.menuGroup);
			return;
		}

		groups[appearingMenu.menuGroup].ActivateGroupMenu(appearingMenu, atStartTime);
	}

	public static void DeactivateMenu(Groups mGroup)
	{
		if(!isInitiated) Init();
		 
		if(groups[mGroup].groupCurrentMenu == null) {
			DT.LogError("MenuSwitcher", 
				"Group {0}. Attempt to deactivate menu when nothing activated", mGroup); 
			return;
		}

		if(groups[mGroup].isGroupTransitionalTime) {
			DT.LogWarning("MenuSwitcher", 
				"Group {0}. Attempt to deactivate menu during transitional time", mGroup);
			return;
		}
		
		groups[mGroup].DeactivateGroupMenu(mGroup);
	}

	static void Init ()
	{
		groups = new System.Collections.Generic.Dictionary<Groups, MenuGroupData>();
		
		System.Array groupValues = System.Enum.GetValues(typeof(Groups));
		// Enum.GetValues yields each Groups member once, so every group gets exactly one entry and
		// indexing groups with a Groups value finds it.
		foreach(Groups g in groupValues)
			groups.Add(g, new MenuGroupData());
		
		isInitiated = true;
	}
	
}


public class MenuGroupData
{
	System.Collections.Generic.Stack<SwitchableMenu> menuStack = null;

	SwitchableMenu currentMenu;
	SwitchableMenu previousMenu;
	
	public MenuGroupData() 
	{
		currentMenu = previousMenu = null;
		menuStack = new System.Collections.Generic.Stack<SwitchableMenu>();
	}
	
	public bool isGroupTransitionalTime {
		get { 
			// The replaced menu is checked too because its fade runs alongside the new menu's
			// appearance, and the group stays blocked until both tweens finish.
			bool currentInTransition = currentMenu == null ? false : currentMenu.IsTransitionalTime;
			bool previousInTransition = previousMenu == null ? false : previousMenu.IsTransitionalTime;
			return currentInTransition || previousInTransition;
		}
	}

	public SwitchableMenu groupCurrentMenu { get {return currentMenu;} }

	public void ActivateGroupMenu(SwitchableMenu appearingMenu, bool atStartTime)
	{
		// A new menu is stacked over the current one, which fades, is pushed and becomes
		// previousMenu. Several menus authored as Appeared in one group get a warning but are
		// still stacked in the order their Start runs.
		if(currentMenu != null) {
			if(atStartTime) DT.LogWarning(appearingMenu.gameObject, 
				"MenuGroupData {0}. More than one menu activating at start time:  previous '{1}'   current '{2}'",
					appearingMenu.menuGroup, currentMenu.name, appearingMenu.name);
					
			previousMenu = currentMenu;
			menuStack.Push(previousMenu);
			previousMenu.Fading(true, atStartTime);
		}
		currentMenu = appearingMenu;
		
		currentMenu.Appearing(true, atStartTime);		
	}
		
	public void DeactivateGroupMenu(MenuSwitcher.Groups menuGroup)
	{ 
		previousMenu = currentMenu; 
		// After activating A and then B the stack holds A, so deactivating hides B and calls
		// Fading(false) on A, taking A from Faded back to Appeared.
		currentMenu = menuStack.Count > 0 ? menuStack.Pop() : null;
		
		previousMenu.Appearing(false);
		if(currentMenu != null) currentMenu.Fading(false);
	}
}


public class SwitchableMenu : MonoBehaviour 
{
	public enum States { 
		Disappeared = 0, 
		Appeared = 1, 
		Faded = 2,
		Undefined = 42 }

	public MenuSwitcher.Groups menuGroup = MenuSwitcher.Groups.Battle ;
	public bool includeGameObjects = false;
	public Transform escapeButtonLink = null; // The gameobject which realize onClick() message
	
	public Transform appearingActivatorTransform = null;
	public Transform fadingActivatorTransform = null;
	
	MenuActivator appearingActivator = null;
	MenuActivator fadingActivator = null;

	protected bool transitionalTime = false;
	public States state;
	/// <summary>
	/// Undefined means no transition is open; the _End callbacks check it and ignore tween
	/// completions for which no matching transition was started.
	/// </summary>
	States nextState = States.Undefined;
	
	public bool IsTransitionalTime {get {return transitionalTime;}}

	void Awake ()
	{
		if(appearingActivatorTransform != null) {
			appearingActivator = GetActivator(appearingActivatorTransform, MenuActivator.ActivatorTypes.Appearing);
			if(!DT.ObjectIsNull(this, appearingActivator, "MenuActivator", "appearingActivator", null))
				appearingActivator.parentSwitchableMenu = this; 
		}
		if(fadingActivatorTransform != null) {
			fadingActivator = GetActivator(fadingActivatorTransform, MenuActivator.ActivatorTypes.Fading);
			if(!DT.ObjectIsNull(this, fadingActivator, "MenuActivator", "fadingActivator", null))
				fadingActivator.parentSwitchableMenu = this;
		}
	}
	
	public virtual void Start ()
	{		
		if(state == States.Appeared) MenuSwitcher.ActivateMenu(this, true);
		else if(state == States.Faded) {
			DT.LogWarning(gameObject,
	           "<SwitchableMenu> Group {0}.'{1}' Wrong start state {2}. Fixed to {3}"
				, menuGroup, name, state, States.Disappeared);
			state = States.Disappeared;
		}
	}
	
	public virtual void Update () 
	{
		if(state == States.Appeared && escapeButtonLink != null) {
			// Escape is ignored during a transition, and when accepted it sends OnClick to
			// escapeButtonLink so the key reuses that button's own handler.
			if(!GetGroupTransitionalTime()) {
				if(Input.GetKeyDown(KeyCode.Escape)) escapeButtonLink.SendMessage("OnClick");
			}
		}		
	}
	
	public void Activate()
	{
		if(GetGroupTransitionalTime()) return;  
		MenuSwitcher.ActivateMenu(this);
	}
	
	public void Deactivate()
	{
		if(GetGroupTransitionalTime()) return;  
		MenuSwitcher.DeactivateMenu(menuGroup);
	}

	public virtual void Appearing(bool flag, bool instantAction = false)
	{
		nextState = flag ? States.Appeared : States.Disappeared;
		// The object is activated before the tween plays, and on disappearing it is deactivated
		// only in Appearing_End after the tween ends, so the tween always runs on an active
		// object.
		if(includeGameObjects && nextState == States.Appeared) gameObject.SetActive(true); // to avoid problem with tweener.Play()
		// Colliders go off as soon as hiding or fading starts and come back only in the _End
		// callbacks after appearing, so the menu cannot be clicked while it tweens.
		if(nextState == States.Disappeared) ActivateColliders(false);
		
		// Play(true) runs the tween forward and Play(false) backward, and the tween's onFinished
		// calls Appearing_End through the subscription made in MenuActivator.Start; otherwise the
		// state is committed immediately.
		if((!instantAction) && (appearingActivator != null) && appearingActivator.enabled) {
			transitionalTime = true;
			appearingActivator.Play(flag);
		}
		else Appearing_End(null);
	}

	public virtual void Fading(bool flag, bool instantAction = false)
	{
		nextState = flag ? States.Faded : States.Appeared;
		if(nextState == States.Faded) ActivateColliders(false);
		
		if((!instantAction) && (fadingActivator != null) && fadingActivator.enabled) {
			transitionalTime = true;
			fadingActivator.Play(flag);
		}
		else Fading_End(null);
	}

	public virtual void Appearing_End(UITweener tweener)
	{
		if(nextState != States.Appeared && nextState != States.Disappeared) {
			DT.LogWarning(gameObject,
				"Unexpected Appearing_End() call. Dis/appearing isn't open. By tweener on '{0}'",
					tweener == null ? "(null)" : tweener.name);
			return;			
		}

		if(includeGameObjects && nextState == States.Disappeared) gameObject.SetActive(false); // to avoid problem with tweener.Play()
		if(nextState == States.Appeared) ActivateColliders(true);
		
		state = nextState;
		nextState = States.Undefined;
		transitionalTime = false;
	}		

	public virtual void Fading_End(UITweener tweener)
	{
		if(nextState != States.Faded && nextState != States.Appeared) {
			DT.LogWarning(gameObject,
     			"Unexpected Fading_End() call. Un/fading isn't open. By tweener on '{0}'",
					tweener == null ? "(null)" : tweener.name);
			return;						
		}
		
		if(nextState == States.Appeared) ActivateColliders(true);

		state = nextState;
		nextState = States.Undefined;
		transitionalTime = false;
	}

	
	void ActivateColliders(bool flag)
 	{
		// Passing true includes inactive children, so colliders under hidden objects are switched
		// as well.
		Collider[] childColliders = transform.GetComponentsInChildren<Collider>(true);
		if(childColliders != null) {
			for(int k=0; k<childColliders.Length; k++)
				childColliders[k].enabled = flag;
		}
	}
	 
	MenuActivator GetActivator (Transform activatorTransform, MenuActivator.ActivatorTypes menuActivatorType)
	{
		// Returns the first MenuActivator of the requested type anywhere under the transform,
		// inactive objects included, or logs an error and returns null.
		MenuActivator[] activators = activatorTransform.GetComponentsInChildren<MenuActivator>(true);
		if(DT.ObjectIsNull(this, activators, "MenuActivator[]", "activatorsInChildren", null)) return null;
		
		for(int k=0; k<activators.Length; k++) 
			if(activators[k].typeAndTweenGroup == menuActivatorType) 
				return activators[k];
		
		DT.LogError(gameObject,
			"Not found match activator of type '{0}' on transform '{1}'", menuActivatorType, activatorTransform);
		return null;
	}
	
	protected bool GetGroupTransitionalTime()
	{	
		return MenuSwitcher.menuGroups[menuGroup].isGroupTransitionalTime;
	}
}
