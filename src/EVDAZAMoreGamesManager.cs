/*
 * Builds and shows a horizontally scrolling "more games" list from the ads held by the GameAds
 * component on the same object. Show starts an ad fetch and calls DisplayMoreGames, which creates
 * one MoreGameObject slot per ad in index order, skips the entry named _ProductName, and parents
 * the slots under objectMainSlot. Finger drags and an OnGUI scrollbar both change scrollValue;
 * OnGUI turns it into viewPos, and DragMove applies viewPos as an x offset from startTexturePos.
 * isActive gates every input handler, and isInstantComplete keeps the list from being built again
 * after a successful build.
 */
using UnityEngine;
using System.Collections;

public class EVDAZAMoreGamesManager : MonoBehaviour {
	/// <summary>
	/// Read from this GameObject in Start; it supplies the loaded flag, the ad count, the errorText
	/// and the allAds entries.
	/// </summary>
	private GameAds ads;
	public tk2dTextMesh DiscribtionText;
	public MoreGameObject moreGamesSlotPrefab;
	public GameObject moregameBG;
	public GameObject moregameAlpha;
	/// <summary>
	/// Sized to the ad count and indexed by ad index; the slot for the entry matching _ProductName
	/// is left null.
	/// </summary>
	private MoreGameObject[] slotMoreGameObject;
	public Transform tranformFirstSlot;
	/// <summary>
	/// Multiplied by CountApp rather than the ad index, so skipping the own-product entry leaves no
	/// gap between slots.
	/// </summary>
	public Vector3 distanceBetweenSlot;
	public GameObject objectMainSlot;
	public Camera[] cameraInScene;
	
	public bool isInstantComplete;
	private float timeStartSee;

	public float ItemGap = 5;
	
	public string _ProductName;
	
	/// <summary>
	/// Number of slots placed so far; it serves as the position multiplier for the next slot.
	/// </summary>
	int CountApp;
	
	public Collider colliderBlockInput;
	
	public Camera cam;
	
	/// <summary>
	/// Taken from MoveShow.to on objectMainSlot, the local position the container tweens to when
	/// shown; scroll offsets are added to it.
	/// </summary>
	private Vector3 startTexturePos;
	
	public bool draging = false;
	
	public bool dragingItem = false;
	
	public float scrollValue = 0.0f;
	public Rect scrollRect = new Rect(0,0,10,100);
	public Transform scrollUp, scrollDown;
	
	public float scrollSize = 0.1f;
	/// <summary>
	/// DragMove subtracts delta.x times this, so with -0.01 a 10 pixel drag to the right raises
	/// scrollValue by 0.1.
	/// </summary>
	public float storeViewForce = -0.01f;
	
	public GUISkin skin;

	/// <summary>
	/// When the ad count is at or below this, drag handling and the scrollbar are skipped, so a
	/// short list cannot scroll.
	/// </summary>
	private int viewableItem = 3;
	/// <summary>
	/// Set once the list is built; until then OnGUI draws no scrollbar and viewPos is not
	/// recomputed.
	/// </summary>
	private bool UpdateScrollBar = false;
	/// <summary>
	/// Written by OnGUI and read by DragMove, so the container moves only on drag events, using the
	/// latest GUI value.
	/// </summary>
	private float viewPos = 0;
	
	private bool isActive = false;
	
	/// <summary>
	/// Becomes 1 when an ad's name equals _ProductName, otherwise stays 0; OnGUI subtracts it from
	/// the ad count.
	/// </summary>
	private int countSameThisApp;
	void Start ()
	{
		ads = this.gameObject.GetComponent<GameAds>();
		cameraInScene = GameObject.FindObjectsOfType(typeof(Camera)) as Camera[];
		
		// Removed again in OnDestroy, so the static events do not keep calling into a destroyed
		// component.
		FingerGestures.OnDragBegin += DragBegan;
		FingerGestures.OnDragMove += DragMove;
		FingerGestures.OnDragEnd += DragEnd;
		
		// Needs a MenuMovementMoreGames on objectMainSlot; its show target becomes the scroll
		// origin.
		startTexturePos = objectMainSlot.GetComponent<MenuMovementMoreGames>().MoveShow.to;
	}
	
	void OnDestroy()
	{
		FingerGestures.OnDragBegin -= DragBegan;
		FingerGestures.OnDragMove -= DragMove;
		FingerGestures.OnDragEnd -= DragEnd;
	}
	
	private void DragBegan(Vector2 fingerPos, Vector2 startPos)
	{
		if (!isActive)
			return;
		
		draging = true;
		dragingItem = true;
	}
	
	private void DragMove(Vector2 fingerPos, Vector2 delta)
	{
		if (!isActive)
			return;
		
		if (ads.AdCount() <= viewableItem)
			return;
		
		if (dragingItem)
		{
			// Only changes scrollValue; the offset itself comes from viewPos, computed in OnGUI
			// from scrollValue.
			scrollValue -= delta.x*storeViewForce;
		}
		
		// Runs on every move event while active, placing the container at the show position
		// shifted left by viewPos.
		objectMainSlot.transform.localPosition = startTexturePos+new Vector3(viewPos,0,0);
	}
	
	private void DragEnd(Vector2 fingerPos)
	{
		if (!isActive)
			return;
		
		if (ads.AdCount() <= viewableItem)
			return;
		
		
		draging = false;
		dragingItem = false;
	}
	
	void OnGUI()
	{
		if (!isActive)
			return;
		
		if (ads.AdCount() <= viewableItem)
			return;
		
		if (!UpdateScrollBar)
			return;
		
		GUI.skin = skin;
		
		// Counts only the games actually listed. Example: 7 ads including this product give Number
		// 6 and scrollSize about 0.167.
		int Number = ads.AdCount()-countSameThisApp;
		
		scrollSize = 1f / Number;
		
		// The returned value reflects any click or drag on the bar, so drags and the bar both
		// write the same scrollValue.
		scrollValue = GUI.HorizontalScrollbar(scrollRect, scrollValue, scrollSize, 0f, 1f);
		
		float viewPosFirst = -0.01f;
		// Maps scrollValue 0..1 onto the list offset. With ItemGap 5, 6 games and 3 in view,
		// viewPosLast is -15.01, and scrollValue 0.5 gives viewPos of about -7.51.
		float viewPosLast = -0.01f+(-ItemGap*(Number-viewableItem));
		
		viewPos = viewPosFirst+scrollValue*(viewPosLast-viewPosFirst);
		
		// Recomputed on each GUI pass so the bar follows the scrollUp and scrollDown markers if
		// the camera or screen size changes.
		CheckScreen();
	}
	
	private void CheckScreen()
	{
		Vector3 su = cam.WorldToScreenPoint(scrollUp.position);
		Vector3 sd = cam.WorldToScreenPoint(scrollDown.position);
		
		// Spans scrollUp to scrollDown in GUI pixels, whose y counts from the top of the screen.
		// Width and height are positive only if scrollDown is right of scrollUp and scrollUp is higher.
		scrollRect = new Rect(su.x,Screen.height-su.y,sd.x-su.x,su.y-sd.y);
	}
		
	// Update is called once per frame
	void Update () {
		// A builds the list while it is not built yet. Escape hides it on every frame it is held.
		if (Input.GetKeyDown(KeyCode.A) && !isInstantComplete){
			DisplayMoreGames();
		}
		
		if (Input.GetKey(KeyCode.Escape)){
			Hide();
		}
	}
	
	private void DisplayMoreGames()
	{
		if (ads.loaded)
		{
			UpdateScrollBar = true;
			viewPos = 0;
			
			scrollValue = 0f;
			
			DiscribtionText.gameObject.active = false;
			slotMoreGameObject = new MoreGameObject[ads.AdCount()];
			// For each slot index it scans every ad for the one with that index, so ads are laid
			// out by index, not by dictionary order.
			for (int i = 0; i < slotMoreGameObject.Length; i++)
			{
				foreach (var u in ads.allAds)
				{
					if (u.Value.index == i)
					{
						string gameName = ads.allAds[u.Key].name;
						string gameDiscibe = ads.allAds[u.Key].text;
						// Splits the ad text at its first "Price": the part before is the
						// description, the part after is the price. Example: "Fun gamePrice$0.99"
						// gives "Fun game" and "$0.99".
						int firstIndex = gameDiscibe.IndexOf("Price");
						string price = gameDiscibe.Substring(firstIndex+"Price".Length,gameDiscibe.Length-firstIndex-"Price".Length);
						gameDiscibe = gameDiscibe.Substring(0,firstIndex);
						
						bool thisApp = false;
						// An exact name match marks this product; no slot is created for it.
						if(_ProductName == gameName)
						{
							thisApp = true;
							countSameThisApp = 1;
						}
						
						if (!thisApp)
						{
							slotMoreGameObject[i] = (MoreGameObject)Instantiate(moreGamesSlotPrefab,tranformFirstSlot.transform.position+distanceBetweenSlot*CountApp,Quaternion.identity);
							slotMoreGameObject[i].SetData(gameName,gameDiscibe,ads.allAds[u.Key].image,ads.allAds[u.Key].URL,ads.allAds[u.Key].imageURL,price);
							slotMoreGameObject[i].transform.parent = objectMainSlot.transform;
							
							CountApp++;
						}
					}
				}
			}
			// Turns the filled container 90 degrees about z after all slots are placed.
			objectMainSlot.transform.localRotation = Quaternion.Euler(new Vector3(0f,0f,90f));
			// Update and Show check this flag, so the slots are not created a second time.
			isInstantComplete = true;
		}
		else
		{
			// A non-null errorText shows the connection message; otherwise the fetch is treated as
			// still running and "Loading..." is shown.
			if (ads.errorText != null)
			{
				DiscribtionText.text = "Please verify your \ninternet connection and \ntry again later";
				DiscribtionText.Commit();
			}
			else
			{
				DiscribtionText.text = "Loading...";
				DiscribtionText.Commit();
			}
			DiscribtionText.gameObject.active = true;
		}
	}
		
	
	/// <summary>
	/// Returns the text between the end of the first occurrence of fisrtText and the first
	/// occurrence of secondText. Example: "&lt;a&gt;x&lt;b&gt;" with "&lt;a&gt;" and "&lt;b&gt;"
	/// gives "x".
	/// </summary>
	private string getStringBy2Tag(string textData,string fisrtText,string secondText)
	{
		return textData.Substring(textData.IndexOf(fisrtText)+fisrtText.Length,textData.IndexOf(secondText)-(textData.IndexOf(fisrtText)+fisrtText.Length));	
	} 
	
	private void Show()
	{	
		scrollValue = 0f;
		
		if (!isInstantComplete)
		{
			StartCoroutine(ads.GetAds(ads.URL, true));
			// Runs right after the fetch coroutine starts, so unless ads.loaded is already true it
			// only shows the loading or error text.
			DisplayMoreGames();
		}
		moregameAlpha.SendMessage("Show");
		moregameBG.SendMessage("Show");
		objectMainSlot.SendMessage("Show");
		isActive = true;
		timeStartSee = Time.timeSinceLevelLoad;
		// Enabled while the panel is shown; Hide disables it half a second later through
		// UnEnabledBlockInput.
		colliderBlockInput.enabled = true;
	}
	/// <summary>
	/// Waits delay seconds, then activates or deactivates objectMainSlot and all of its children.
	/// </summary>
	IEnumerator setMainSlot(bool active,float delay)
	{
		yield return new WaitForSeconds(delay);
		objectMainSlot.SetActiveRecursively(active);
	}
	
	/// <summary>
	/// Keeps the collider enabled for half a second after Hide starts the hide animations.
	/// </summary>
	IEnumerator UnEnabledBlockInput()
	{
		yield return new WaitForSeconds(0.5f);
		colliderBlockInput.enabled = false;
	}
	void Hide()
	{
		moregameAlpha.SendMessage("Hide");
		moregameBG.SendMessage("Hide");
		objectMainSlot.SendMessage("Hide");
		StartCoroutine(UnEnabledBlockInput());
		// Cleared at once, so drags and the scrollbar stop responding while the panels are still
		// animating out.
		isActive = false;
	}
	
	void OnApplicationQuit()
	{
		System.GC.Collect();
	}
	
}
