/*
 * Keeps a scrollable leaderboard of Facebook friends and their scores, with one FbUser row per
 * user id. AddUser either updates the row already stored for an id or makes a new row from the
 * prefab and asks the table to lay out again. Awake must run first: it builds the id map, finds
 * the table, panel, draggable panel and GUI camera, and hooks their events. Panel changes feed the
 * screen-space width of the list to MouseOrbit, and setting scrollToPlayer moves the panel to the
 * player's row on the next frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class FbScoresList : MonoBehaviour
{
	public GameObject friendPrefab;
	public bool scrollToPlayer = false;
	
	/// <summary>
	/// Maps user id to its row; the same id never gets a second row.
	/// </summary>
	private Dictionary<string, FbUser> m_list;
	private UITable						m_table;
	private UIDraggablePanel			m_draggablePanel;
	private UIPanel						m_panel;
	private Camera						m_camera;

	/// <summary>
	/// Expects data["user"] to hold "id" and "first_name"; a missing "score" falls back to
	/// UserData.playerStars.
	/// </summary>
	public void AddUser(Dictionary<string, object> data)
	{
		int score = UserData.playerStars;
		object scoreNode;
		if(data.TryGetValue ("score", out scoreNode)){
			score = System.Convert.ToInt32(scoreNode.ToString());
		}

		Dictionary<string, object> user = data["user"] as Dictionary<string, object>;
		string id = user["id"] as string;

		// A repeated id only updates the score, so no layout pass is requested.
		if(m_list.ContainsKey(id)){
			m_list[id].setScore(score);
		}else{
			createItem(id).init(id, user["first_name"] as string, score);
			m_table.repositionNow = true;
		}
	}

	public void reposition(){
		m_table.repositionNow = true;
	}

	/// <summary>
	/// The row is registered in m_list before init runs; the unit scale and zero position put it in
	/// this object's local space for the table layout.
	/// </summary>
	private FbUser createItem(string id)
	{
		GameObject el = Instantiate(friendPrefab) as GameObject;
		el.transform.parent = transform;
		el.transform.localPosition	= Vector3.zero;
		el.transform.localScale = new Vector3(1f,1f,1f);
					
		m_list[id] = el.GetComponent<FbUser>();
		return el.GetComponent<FbUser>();
	}

	/// <summary>
	/// After each table layout, the parent gets a collider fitted to its widgets again.
	/// </summary>
	private void onTableRepositioned(){
		NGUITools.AddWidgetCollider(transform.parent.gameObject);
	}

	/// <summary>
	/// Children are destroyed from the last index to the first, and the map is emptied so later
	/// AddUser calls create fresh rows.
	/// </summary>
	public void clear()
	{
		Transform trans = transform;
		for (int i = trans.childCount - 1; i >= 0; i--)
			Destroy(trans.GetChild(i).gameObject);
		m_list.Clear();
	}

	/// <summary>
	/// clipRange is read as centre (x, y) and size (z, w). For example, (0, 0, 400, 300) gives
	/// local corners (-200, -150) and (200, 150), which go to world space and then to screen
	/// pixels. Without a camera it returns an all-zero rect.
	/// </summary>
	public Rect getScreenRect(){
		Rect rect = new Rect(0f,0f,0f,0f);

		if(m_camera != null){
			Vector3 p;
			p = new Vector3();

			p.x = m_panel.clipRange.x - m_panel.clipRange.z * 0.5f;
			p.y = m_panel.clipRange.y - m_panel.clipRange.w * 0.5f;
			p.z = m_panel.transform.localPosition.z;
			p = m_panel.transform.TransformPoint(p);
			p = m_camera.WorldToScreenPoint(p);
			rect.min = new Vector2(p.x, p.y);
			
			p.x = m_panel.clipRange.x + m_panel.clipRange.z * 0.5f;
			p.y = m_panel.clipRange.y + m_panel.clipRange.w * 0.5f;
			p.z = m_panel.transform.localPosition.z;
			p = m_panel.transform.TransformPoint(p);
			p = m_camera.WorldToScreenPoint(p);
			rect.max = new Vector2(p.x, p.y);
		}

		return rect;
	}

	private void Awake()
	{
		m_list = new Dictionary<string, FbUser>();
		m_table = gameObject.GetComponent<UITable>();
		m_table.onReposition += onTableRepositioned;
		m_draggablePanel = transform.parent.gameObject.GetComponent<UIDraggablePanel>();
		m_panel = transform.parent.gameObject.GetComponent<UIPanel>();
		m_panel.onChange += onPanelChanged;
		// Needs an object named "Camera GUI" with a Camera, and a UIPanel plus UIDraggablePanel on
		// the parent.
		m_camera = UnityEngine.GameObject.Find("Camera GUI").GetComponent<Camera>();
		clear();
	}
	private void Start()
	{
	}

	private void Update()
	{
		// One-shot flag. It needs a row for FB.UserId in m_list, since the dictionary indexer
		// throws otherwise, and only the vertical part of the constrain offset is applied.
		if(scrollToPlayer){
			scrollToPlayer = false;
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(m_panel.cachedTransform, m_list[FB.UserId].transform);
			Vector3 offset = m_panel.CalculateConstrainOffset(b.min, b.max);
			offset.x = 0.0f;
			offset.z = 0.0f;
			m_draggablePanel.MoveRelative(offset);
		}
	}

	private void onPanelChanged()
	{
		Rect screenRect = getScreenRect();
		Debug.Log("On Panel Changed, "+m_panel.clipRange+", "+screenRect);
		// The right edge of the list in screen pixels, cut to an int.
		MouseOrbit.friendsListSize = (int)screenRect.max.x;
	}
}
