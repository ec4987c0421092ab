/*
 * Plays a click sound through the tk2d UI item's OnClick event while the component is enabled,
 * picking the standard or back sound from ButtonType. NONE never subscribes, and OnDisable
 * unsubscribes under the same condition that OnEnable used to subscribe.
 */
using UnityEngine;

public class ButtonSoundController : tk2dUIBaseItemControl
{
    public BUTTON_TYPE ButtonType;
    
    private void OnEnable()
    {
        // The implicit bool on uiItem is false for a missing or destroyed Unity object.
        if (uiItem && ButtonType != BUTTON_TYPE.NONE)
            uiItem.OnClick += PlayClickSound;
    }
    
    private void OnDisable()
    {
        if (uiItem && ButtonType != BUTTON_TYPE.NONE)
            uiItem.OnClick -= PlayClickSound;
    }
    
    // HELPER FUNCTIONS
    private void PlayClickSound()
    {
        switch(ButtonType)
        {
            case BUTTON_TYPE.STANDARD_BUTTON:
                GameAudioController.PlayStandardUIClick();
                break;
                
            case BUTTON_TYPE.BACK_BUTTON:
                GameAudioController.PlayBackUIClick();
                break;
        }
    }
    
    /// <summary>
    /// NONE comes last, so an unset field defaults to STANDARD_BUTTON.
    /// </summary>
    public enum BUTTON_TYPE
    {
        STANDARD_BUTTON = 0,
        BACK_BUTTON,
        NONE
    }
}
