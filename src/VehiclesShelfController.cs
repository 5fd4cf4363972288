/*
 * Tracks how far a vertical vehicle shelf has been scrolled and shows it on seven index sprites.
 * Each physics step it reads the grid's world y and buckets its offset above a baseline into the
 * static ShelfDragged: 0, 0.25, 0.5, 0.75 or 1. It then lights the three matching indexes. The Up
 * and Down buttons step that value by 0.25 and push it into the draggable panel.
 */
using UnityEngine;

public class VehiclesShelfController : MonoBehaviour {
	
	/// <summary>
	/// These hold the seven index markers, found by object name in Start.
	/// </summary>
	private UISprite index_1;
	private UISprite index_2;
	private UISprite index_3;
	private UISprite index_4;
	private UISprite index_5;
	private UISprite index_6;
	private UISprite index_7;
	
	public GameObject Grid;
	
	private float gridYPosition;
	private float gridYStart;
	
	/// <summary>
	/// Because this field is static, every instance shares it: the instance that follows the grid
	/// writes it, and the button instances step it.
	/// </summary>
	public static float ShelfDragged=0;
	
	// Use this for initialization
	void Start () {
		index_1 = GameObject.Find("Index-1").GetComponent<UISprite>();
		index_2 = GameObject.Find("Index-2").GetComponent<UISprite>();
		index_3 = GameObject.Find("Index-3").GetComponent<UISprite>();
		index_4 = GameObject.Find("Index-4").GetComponent<UISprite>();
		index_5 = GameObject.Find("Index-5").GetComponent<UISprite>();
		index_6 = GameObject.Find("Index-6").GetComponent<UISprite>();
		index_7 = GameObject.Find("Index-7").GetComponent<UISprite>();
		// Until setStartY runs, gridYStart is 0, so the bucketing compares against 0.
		this.Invoke("setStartY",1f);
	}
	
	void setStartY(){
		// The baseline sits 0.3 above the grid's position at that moment, so small offsets below
		// it read as 0.
		gridYStart = Grid.transform.position.y+0.3f;
	}
	
	void FixedUpdate () {
		if(Grid){
			gridYPosition = Grid.transform.position.y;
			// Each bucket is 0.5 units wide. With a baseline of 2.0, y 2.7 gives 0.25 and y 3.2
			// gives 0.5. A y exactly on a boundary matches no branch, so the previous value stays.
			if(gridYPosition<gridYStart)
				VehiclesShelfController.ShelfDragged=0f;
			else if(gridYPosition>gridYStart && gridYPosition<(gridYStart+0.5f))
				VehiclesShelfController.ShelfDragged=0.25f;
			else if(gridYPosition>(gridYStart+0.5f) && gridYPosition<(gridYStart+1f))
				VehiclesShelfController.ShelfDragged=0.5f;
			else if(gridYPosition>(gridYStart+1f) && gridYPosition<(gridYStart+1.5f))
				VehiclesShelfController.ShelfDragged=0.75f;
			else if(gridYPosition>(gridYStart+1.5f))
				VehiclesShelfController.ShelfDragged=1f;
			// Runs every step, so sprites follow manual drags as well as button clicks.
			highlightIndexes();
		}
	}
	
	void OnClick () {
		// The click sound plays on every click, even when the shelf is already at an end.
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		if(name.Equals("UpBtn")){
			if(VehiclesShelfController.ShelfDragged > 0f){
				UIDraggablePanel panel = GameObject.FindGameObjectWithTag("ScrollPanel").GetComponent<UIDraggablePanel>();
				VehiclesShelfController.ShelfDragged -= 0.25f;
				// The horizontal amount stays at 0.5, and the vertical amount follows the new
				// step.
				panel.SetDragAmount(1f/2f,VehiclesShelfController.ShelfDragged,false);
				highlightIndexes();
			}
		}else if(name.Equals("DownBtn")){
			if(VehiclesShelfController.ShelfDragged < 1f){
				UIDraggablePanel panel = GameObject.FindGameObjectWithTag("ScrollPanel").GetComponent<UIDraggablePanel>();
				VehiclesShelfController.ShelfDragged += 0.25f;
				panel.SetDragAmount(1f/2f,VehiclesShelfController.ShelfDragged,false);
				highlightIndexes();
			}
		}
	}
	
	private void highlightIndexes(){
		// Exact float comparisons hold because ShelfDragged is only ever set to multiples of 0.25,
		// which are exact in binary. Step k lights indexes k+1 to k+3.
		if(VehiclesShelfController.ShelfDragged == 0f){
				index_1.spriteName = "1_selected";
				index_2.spriteName = "2_selected";
				index_3.spriteName = "3_selected";
				index_4.spriteName = "4_unselected";
				index_5.spriteName = "5_unselected";
				index_6.spriteName = "6_unselected";
				index_7.spriteName = "7_unselected";
			}else if(VehiclesShelfController.ShelfDragged == 0.25f){
				index_1.spriteName = "1_unselected";
				index_2.spriteName = "2_selected";
				index_3.spriteName = "3_selected";
				index_4.spriteName = "4_selected";
				index_5.spriteName = "5_unselected";
				index_6.spriteName = "6_unselected";
				index_7.spriteName = "7_unselected";
			}else if(VehiclesShelfController.ShelfDragged == 0.5f){
				index_1.spriteName = "1_unselected";
				index_2.spriteName = "2_unselected";
				index_3.spriteName = "3_selected";
				index_4.spriteName = "4_selected";
				index_5.spriteName = "5_selected";
				index_6.spriteName = "6_unselected";
				index_7.spriteName = "7_unselected";
			}else if(VehiclesShelfController.ShelfDragged == 0.75f){
				index_1.spriteName = "1_unselected";
				index_2.spriteName = "2_unselected";
				index_3.spriteName = "3_unselected";
				index_4.spriteName = "4_selected";
				index_5.spriteName = "5_selected";
				index_6.spriteName = "6_selected";
				index_7.spriteName = "7_unselected";
			}else if(VehiclesShelfController.ShelfDragged == 1f){
				index_1.spriteName = "1_unselected";
				index_2.spriteName = "2_unselected";
				index_3.spriteName = "3_unselected";
				index_4.spriteName = "4_unselected";
				index_5.spriteName = "5_selected";
				index_6.spriteName = "6_selected";
				index_7.spriteName = "7_selected";
			}
	}

}
