/*
 * Swaps the back button's sprite between its clicked and unclicked textures on mouse press and
 * release, but only while the in-game volume setting is nonzero; a release also calls updateActive
 * on the shared settings manager.
 */
using UnityEngine;

public class BackButton: MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnMouseUp()
    {
        // Runs before the volume check, so every release calls updateActive, even when the volume
        // is zero and the sprite stays as it is.
        GlobalStaticManager.InGameSettingsManager.updateActive();

        if (GlobalStaticManager.InGameSettingsManager.volume != 0)
        {
            SpriteRenderer CurrentSprite = GetComponent<SpriteRenderer>();
            if (null != CurrentSprite)
            {
                Sprite newSprite = Resources.Load("Textures/Map/Settings_BackGame_Unclicked", typeof(Sprite)) as Sprite;
                CurrentSprite.sprite = newSprite;
            }
        }
    }

    void OnMouseDown()
    {

        if (GlobalStaticManager.InGameSettingsManager.volume != 0)
        {
            SpriteRenderer CurrentSprite = GetComponent<SpriteRenderer>();
            if (null != CurrentSprite)
            {
                Sprite newSprite = Resources.Load("Textures/Map/Settings_BackGame_Clicked", typeof(Sprite)) as Sprite;
                CurrentSprite.sprite = newSprite;
            }
        }
    }

}
