/*
 * Shows one on-screen hint at a time, either an animated swipe arrow or a tap message, and
 * remembers which input the hint expects. ShowSwipeGUI hides everything, shows the one requested
 * hint, and records it in currentAction as a single character. shouldMoveTutorial then checks an
 * actual input against that character. RemoveSwipeGUI and Reset clear it back to a space, which
 * isThereAction treats as "nothing expected".
 */
using UnityEngine;

public class UISwipeController : UIPanelGeneric
{
    public UISprite         spriteLeft;
    public UISprite         spriteRight;
    public UISprite         spriteUp;
    public UISprite         spriteDown;

    public TweenPosition   leftTween;
    public TweenPosition   rightTween;
    public TweenPosition   upTween;
    public TweenPosition   downTween;

    public UILabel          labelTap;

    /// <summary>
    /// The tutorial colour or the penalty colour is applied to the active arrow, depending on the
    /// tutorial flag passed to ShowSwipeGUI.
    /// </summary>
    public Color            colorTutorialSwipe;
    public Color            colorPenaltySwipe;
    public Color            colorBgTutorialSwipe;
    public Color            colorBgPenaltySwipe;
    
    /// <summary>
    /// One of ' ', '&lt;', '&gt;', 'v', '^', '.' or 's'; a space means no hint is active.
    /// </summary>
    private char            currentAction;  // guaura si hi ha alguna accio valida per la guia en aquests moment

    
    public override void Reset () 
    {
        currentAction = ' ';
        RemoveSwipeGUI();
    }

    public bool isThereAction()
    {
        return (currentAction != ' ');
    }
    
    public void ShowSwipeGUI(InputManager.INPUT type, bool tutorial)
    {
        // Hides every hint first, so at most one is visible after the call.
        spriteLeft.gameObject.SetActive(false);
        spriteRight.gameObject.SetActive(false);
        spriteDown.gameObject.SetActive(false);
        spriteUp.gameObject.SetActive(false);
        labelTap.gameObject.SetActive(false);

        // Active la guia numero type i posa el text (si cal)
        switch (type)
        {
            case InputManager.INPUT.SWIPE_LEFT:
            // Swipe arrows use soft clipping on the panel, while the tap hints below turn clipping
            // off.
            myPanel.clipping = UIDrawCall.Clipping.SoftClip;
            spriteLeft.gameObject.SetActive(true);
            
            
            // Rewinds the tween before playing it, so the arrow animation starts over each time
            // even if it was already running.
            leftTween.ResetToBeginning();
            spriteLeft.color = tutorial ? colorTutorialSwipe : colorPenaltySwipe;
            leftTween.Play();
            
            currentAction = '<';
            break;
            
            
            case InputManager.INPUT.SWIPE_RIGHT:
            myPanel.clipping = UIDrawCall.Clipping.SoftClip;
            spriteRight.gameObject.SetActive(true);
            
            rightTween.ResetToBeginning();
            spriteRight.color = tutorial ? colorTutorialSwipe : colorPenaltySwipe;
            rightTween.Play();
            
            currentAction = '>';
            
            break;
            
            case InputManager.INPUT.SWIPE_DOWN:
            myPanel.clipping = UIDrawCall.Clipping.SoftClip;
            spriteDown.gameObject.SetActive(true);
            
            downTween.ResetToBeginning();
            spriteDown.color = tutorial ? colorTutorialSwipe : colorPenaltySwipe;
            downTween.Play();
             
            
            currentAction = 'v';
            break;
            
            case InputManager.INPUT.SWIPE_UP:
            myPanel.clipping = UIDrawCall.Clipping.SoftClip;
            spriteUp.gameObject.SetActive(true);
            
            upTween.ResetToBeginning();
            spriteUp.color = tutorial ? colorTutorialSwipe : colorPenaltySwipe;
            upTween.Play();

            currentAction = '^';
            break;
            
            case InputManager.INPUT.TAP:
            myPanel.clipping = UIDrawCall.Clipping.None;
            labelTap.gameObject.SetActive(true);
            labelTap.text = LocaleManager.getLiteral("tap_info");
            currentAction = '.';
            break;

            case InputManager.INPUT.TAP_SHIRT:
            myPanel.clipping = UIDrawCall.Clipping.None;
            labelTap.gameObject.SetActive(true);
            labelTap.text = LocaleManager.getLiteral("use_shirt_info");
            currentAction = 's';
            break;
        }
    }
    
    /// <summary>
    /// Returns true only when the input matches the hint currently shown; with no hint active,
    /// every input gives false.
    /// </summary>
    public bool shouldMoveTutorial(InputManager.INPUT action)
    {
        switch (action)
        {
            case InputManager.INPUT.SWIPE_LEFT:
            return (currentAction=='<');

            case InputManager.INPUT.SWIPE_RIGHT:
            return (currentAction=='>');

            case InputManager.INPUT.SWIPE_DOWN:
            return (currentAction=='v');

            case InputManager.INPUT.SWIPE_UP:
            return (currentAction=='^');

            case InputManager.INPUT.TAP:
            return (currentAction=='.');

            case InputManager.INPUT.TAP_SHIRT:
            return (currentAction=='s');
        }

        return false;       // impossible
    }
    
    public void RemoveSwipeGUI()
    {
        currentAction = ' ';
        
        spriteLeft.gameObject.SetActive(false);
        spriteRight.gameObject.SetActive(false);
        spriteDown.gameObject.SetActive(false);
        spriteUp.gameObject.SetActive(false);
        labelTap.gameObject.SetActive(false);
    }
}
