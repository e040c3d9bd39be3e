/*
 * Builds a 3x5 grid of ball color swatches once GameManager.b_IsDialogClicked is set, which
 * ColorSelectionMainScript.Start does when the scene loads. Update clears the flag and calls
 * loadDialog. loadDialog picks the sprite prefix from the selected ball, creates background, cross
 * and swatch children, and lays the swatches out row by row. Releasing on a swatch loads scene 10
 * and passes its number to ColorSelectionMainScript.addSelectedItem, which stores it as
 * GameManager.i_SelectedColor; the cross loads scene 6.
 */
using UnityEngine;
using System.Collections;

public class ColorSelectionDialog : MonoBehaviour
{
		
		public tk2dSpriteCollectionData collection;
		tk2dSprite bgSprite;
		tk2dSprite crossSprite;
		
		string gameObjName;
		private GameObject dialogBgGO;
		private GameObject dialogCrossGO;
		
		public int sortOrder;
		float startX;
		float startY;
		float horPad;
		float verPad;
		int rows;
		int cols;
		
		ArrayList ItemList;
		
		int numberofElements;
		bool itemsFinished;
		
		float xIncrement;
		
		GameObject mParentGm;
		
		ColorSelectionMainScript mainScript;
		
		private GameObject buttonClickSoundObject;
		private GameObject wrapperSoundObject;
        
		private GameObject BtnCream;
		private GameObject BtnNapkin;
		private GameObject BtnDesign;
		private GameObject BtnNext;
		private GameObject BtnBack;
		// Use this for initialization
		void Start ()
		{
				BtnCream = GameObject.Find ("BtnCream");
				BtnDesign = GameObject.Find ("BtnDesign");
				BtnNapkin = GameObject.Find ("BtnNapkin");
				BtnBack = GameObject.Find ("Back");
				// mainScript is used only to forward the chosen swatch number.
				mainScript = new ColorSelectionMainScript ();

		}
		
		private void clickOnItem (int num)
		{
				// The stored number later selects the "ball_1_ (n)" or "ball_2_ (n)" sprite in
				// Accessories.
				Application.LoadLevel(10);
				mainScript.addSelectedItem (num);
		}
		
		private void crossButtonClicked ()
		{
				Application.LoadLevel (6);
		}
		
		// Update is called once per frame
		void Update ()
		{
				if (GameManager.Instance.b_IsDialogClicked) {
						GameManager.Instance.b_IsDialogClicked = false;
						loadDialog ();
				}
		}
		
		public void loadDialog ()
		{
				
				dialogBgGO = new GameObject ("bgDialog");
				dialogCrossGO = new GameObject ("crossDialog");
				
				dialogBgGO.transform.parent = gameObject.transform;
				dialogCrossGO.transform.parent = gameObject.transform;
				
				bgSprite = dialogBgGO.AddComponent<tk2dSprite> ();
				crossSprite = dialogCrossGO.AddComponent<tk2dSprite> ();
				
				bgSprite.Collection = collection;
				crossSprite.Collection = collection;
				crossSprite.spriteId = 25;
				
				bgSprite.SetSprite (bgSprite.Collection.GetSpriteIdByName ("dlg box"));
				crossSprite.SetSprite (crossSprite.Collection.GetSpriteIdByName ("cross"));
				
				// Unlike the swatches, the cross uses a tk2dButton that sends the
				// crossButtonClicked message to this object on touch up, seen through the tk2d
				// camera.
				tk2dButton btn = (tk2dButton)dialogCrossGO.AddComponent ("tk2dButton");
				
				btn.viewCamera = tk2dCamera.Instance.camera;
				btn.targetObject = this.gameObject;
				btn.messageNameTU = "crossButtonClicked";
				
				bgSprite.SortingOrder = sortOrder - 2;
				crossSprite.SortingOrder = sortOrder - 1;
				
				bgSprite.transform.position = new Vector3 (0.0f, 0.0f);
				// The background is drawn at 1.25 scale, while the cross is set at a fixed world
				// position.
				bgSprite.transform.localScale = new Vector2(1.25f,1.25f);
				crossSprite.transform.position = new Vector3 (-1.480505f, 3.168544f);
				
				// Ball 1 uses "ball_1_ (" names and any other value uses "ball_2_ (", so swatch 3
				// of ball 2 is "ball_2_ (3)".
				if (GameManager.Instance.i_SelectedBall == 1) {
						gameObjName = "ball_1_ (";
				} else {
						gameObjName = "ball_2_ (";
				}
				
				startX = -3.013552f;
				startY = 1.2f;
				horPad = 0.6f;
				verPad = 0.3f;
				rows = 3;
				cols = 5;
				
				ItemList = new ArrayList ();
				
				// Swatches are numbered from 1 to rows*cols (15 for 3x5), one a cell.
				for (int i = 1; i <= rows * cols; i++) {
						GameObject goItem = new GameObject (gameObjName + i);
						goItem.transform.parent = gameObject.transform;
						tk2dSprite spriteItem = goItem.AddComponent<tk2dSprite> ();
						
						ColorSelectionDlgButton dlgItemButton = (ColorSelectionDlgButton)goItem.AddComponent ("ColorSelectionDlgButton");
						dlgItemButton.itemNumber = i;
						dlgItemButton.TouchDown_Click_Event_with_int_params += clickOnItem;
						spriteItem.Collection = collection;
						spriteItem.spriteId = i;
						spriteItem.SetSprite (spriteItem.Collection.GetSpriteIdByName (gameObjName + i + ")"));
						spriteItem.SortingOrder = sortOrder;
						ItemList.Add (spriteItem);
						numberofElements++;
				}
				
				// Every cell is sized from the first swatch's bounds.
				float width = ((tk2dSprite)ItemList [0]).GetBounds ().size.x;
				float height = ((tk2dSprite)ItemList [0]).GetBounds ().size.y;
				
				// Worked example: column j sits at x = -3.013552 + j * (width + 0.6), and each
				// finished row lowers startY by height + 0.3; swatch 8 (index 7) lands in row 1,
				// column 2.
				for (int i = 0; i < rows; i++) {
						
						xIncrement = startX;
						for (int j = 0; j < cols; j++) {
								if (i * cols + j < numberofElements) {
										((tk2dSprite)ItemList [i * cols + j]).transform.position = new Vector3 (xIncrement, startY);
										xIncrement += width + horPad;
								} else {
										itemsFinished = true;
										break;
								}
						}
						
						if (itemsFinished) {
								break;
						}
						startY -= (height + verPad);
				}

				this.gameObject.transform.Translate(new Vector3(0.0f, 0.0f, 0.0f));
		}
		
		public void destroyChilds ()
		{
				int childs = gameObject.transform.childCount;
				if (childs != 0) {
						for (int i = 0; i < childs; i++) {
								// Destroy is deferred to the end of the frame, so child indices do
								// not shift during the loop.
								Destroy (transform.GetChild (i).gameObject);
								if (ItemList != null) {
										ItemList.Clear ();
								}
						}
				}
		}
}
