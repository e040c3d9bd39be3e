/*
 * Builds a modal picker of 15 flag or sticker sprites when GameManager.b_IsDialogClicked is
 * raised, which Accessories does after hiding its four navigation buttons. Update clears the flag
 * and calls loadDialog. loadDialog reads s_DialogObjectName to pick a sprite name prefix and grid
 * layout, then creates background, cross and item children under this object, each wired to an
 * ASFirstDlgButton. Pressing the cross, or releasing on an item, calls destroyChilds, which
 * removes every child and reactivates the buttons; an item click first passes its number to
 * Accessories.addSelectedItem.
 */
using UnityEngine;
using System.Collections;

public class ASFirstDialog : MonoBehaviour {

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

	/// <summary>
	/// Holds the item sprites in creation order, so index k is item k+1 and sits in row k / cols,
	/// column k % cols.
	/// </summary>
	ArrayList ItemList;

	int numberofElements;
	bool itemsFinished;

	float xIncrement;

    GameObject mParentGm;

    private GameObject buttonClickSoundObject;
    private GameObject wrapperSoundObject;

	private GameObject BtnFlag;
	private GameObject BtnSticker;
	private GameObject BtnNext;
	private GameObject BtnBack;
	// Use this for initialization
	void Start () {
		// These are the same four scene buttons Accessories hides, so EnableButtons can restore
		// them when the dialog closes.
		BtnFlag = GameObject.Find("BtnFlag");
		BtnSticker = GameObject.Find("BtnSticker");
		BtnNext = GameObject.Find("BtnFwd");
		BtnBack = GameObject.Find("BtnBack");
	}

	private void clickOnItem(int num) {
		// Both branches do the same thing; addSelectedItem checks the dialog name again to tell a
		// flag from a sticker.
		if(GameManager.Instance.s_DialogObjectName.Equals(AppConstants.DIALOG_ITEM_FLAG)) {
			Accessories.Instance.addSelectedItem(num);
			destroyChilds();
		} else if(GameManager.Instance.s_DialogObjectName.Equals(AppConstants.DIALOG_ITEM_STICKER)) {
			Accessories.Instance.addSelectedItem(num);
			destroyChilds();
		}
	}

	private void crossButtonClicked() {
		destroyChilds();
	}

	// Update is called once per frame
	void Update () {
        // Clearing the flag before building means one request builds one dialog, not one dialog
        // per frame.
        if (GameManager.Instance.b_IsDialogClicked) {
            GameManager.Instance.b_IsDialogClicked = false;
            loadDialog();
        }
	}

	public void loadDialog() {

        dialogBgGO = new GameObject("bgDialog");
        dialogCrossGO = new GameObject("crossDialog");

        dialogBgGO.transform.parent = gameObject.transform;
        dialogCrossGO.transform.parent = gameObject.transform;

        bgSprite = dialogBgGO.AddComponent<tk2dSprite>();
        crossSprite = dialogCrossGO.AddComponent<tk2dSprite>();

        bgSprite.Collection = collection;
        crossSprite.Collection = collection;
        crossSprite.spriteId = 25;

        bgSprite.SetSprite(bgSprite.Collection.GetSpriteIdByName("dlg box"));
        crossSprite.SetSprite(crossSprite.Collection.GetSpriteIdByName("cross"));
		// The cross listens to the press event, while the items below listen to the release event.
		ASFirstDlgButton dlgButton = (ASFirstDlgButton)dialogCrossGO.AddComponent("ASFirstDlgButton");
		dlgButton.TouchDown_Click_Event += crossButtonClicked;

        // The background sorts two below the items and the cross one below, so the items draw on
        // top.
        bgSprite.SortingOrder = sortOrder - 2;
        crossSprite.SortingOrder = sortOrder - 1;

		bgSprite.transform.position = new Vector3(0.0f, 0.0f);
        crossSprite.transform.position = new Vector3(3.06f, 1.65f);

		// If the name matches neither constant, the prefix and layout values from the previous
		// call stay in place.
		if(GameManager.Instance.s_DialogObjectName.Equals(AppConstants.DIALOG_ITEM_FLAG)) {
            gameObjName = "flag (";
            startX = -2.107094f;
            startY = 0.9963173f;
            horPad = 0.2f;
            verPad = 0.5f;
            rows = 3;
            cols = 5;
		} else if(GameManager.Instance.s_DialogObjectName.Equals(AppConstants.DIALOG_ITEM_STICKER)) {
            gameObjName = "stick (";
            startX = -2.540965f;
            startY = 1.093738f;
            horPad = 0.56f;
            verPad = 0.3f;
            rows = 3;
            cols = 5;
		}
        
		ItemList = new ArrayList();

        for (int i = 1; i <= rows * cols; i++) {
            GameObject goItem = new GameObject(gameObjName + i);
            goItem.transform.parent = gameObject.transform;
            tk2dSprite spriteItem = goItem.AddComponent<tk2dSprite>();
			ASFirstDlgButton dlgItemButton = (ASFirstDlgButton)goItem.AddComponent("ASFirstDlgButton");
 			dlgItemButton.itemNumber = i;
			dlgItemButton.TouchDown_Click_Event_with_int_params += clickOnItem;
            spriteItem.Collection = collection;
            spriteItem.spriteId = i;
            // Sprite names follow prefix + number + ")", for example "flag (3)" for the third
            // flag.
            spriteItem.SetSprite(spriteItem.Collection.GetSpriteIdByName(gameObjName + i + ")"));
            spriteItem.SortingOrder = sortOrder;
            ItemList.Add(spriteItem);
            numberofElements++;
        }

        // Every cell is sized from the first sprite, so the layout assumes all items are the same
        // size.
        float width = ((tk2dSprite)ItemList[0]).GetBounds().size.x;
        float height = ((tk2dSprite)ItemList[0]).GetBounds().size.y;

        // Worked example for flags: column j of a row sits at x = -2.107094 + j * (width + 0.2),
        // and each row drops by height + 0.5; item 7 (index 6) lands in row 1, column 1.
        for (int i = 0; i < rows; i++) {

            xIncrement = startX;
            for (int j = 0; j < cols; j++) {
                if (i * cols + j < numberofElements) {
                    ((tk2dSprite)ItemList[i * cols + j]).transform.position = new Vector3(xIncrement, startY);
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

	public void destroyChilds() {
		// Destroy only takes effect at the end of the frame, so children keep their indices and
		// GetChild(i) reaches all of them.
		int childs = gameObject.transform.childCount;
		if (childs != 0) {
			for (int i = 0; i < childs; i++) {
				Destroy(transform.GetChild(i).gameObject);
				if (ItemList != null) {
					ItemList.Clear ();
				}
			}
		}

		EnableButtons ();
	}

	private void EnableButtons() {
		BtnFlag.SetActive(true);
		BtnSticker.SetActive(true);
		BtnNext.SetActive(true);
		BtnBack.SetActive(true);
	}


}
