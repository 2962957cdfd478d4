/*
 * A shop entry that is unlocked when its name is among the bought items or when it is unlocked by
 * default. Locked items render black and unlocked items render white, reapplied every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoBehaviour {

	public int price;
	[HideInInspector]
	public SpriteRenderer sprite;
	[HideInInspector]
	public Vector2 originalScale;
	[HideInInspector]
	public bool unlocked;
	public bool unlockedByDefault;
	
	void Awake () {
		sprite = GetComponent<SpriteRenderer> ();
		originalScale = gameObject.transform.localScale;
	}

	void Start () {
		// The match is by game object name, so the object's name must equal the stored bought
		// name.
		if (ShopHandler.instance.GetBoughtItemsNames ().Contains (gameObject.name) || unlockedByDefault) {
			unlocked = true;
		} else {
			unlocked = false;
		}
	}

	// Update is called once per frame
	void Update () {
		if (unlocked == true) {
			sprite.color = Color.white;
		} else {
			sprite.color = Color.black;
		}
	}

	public void Buy(){
		unlocked = true;
		sprite.color = Color.white;
		// Buy tints the item at once, then hands it to ShopHandler to record the unlock.
		ShopHandler.instance.UnlockShopItem (this);
	}
}
