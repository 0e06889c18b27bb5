/*
 * Runs a store tutorial step: Enable shows an overlay and an arrow and starts the scroll contents
 * at local y = -50. Update then moves the contents up at 300 units per second, stopping once the
 * jump entry's world y rises above the store root's. Disable hides all of it and deactivates this
 * object.
 */
using UnityEngine;

public class UITutorialStoreUpgrade : MonoBehaviour
{

    public GameObject bg1;
    public Transform m_TrScroll;
    public GameObject arrow;
    public Transform m_TrJump;
    public UILabel labelButton;
    private Vector3 localPos;
    private float   targetscrolly;
    private bool    active;
    
    public void Enable()
    {
        bg1.SetActive(true);
        arrow.SetActive(true);
        // Keeps the scroll's current x and z and overrides only y.
        localPos = m_TrScroll.localPosition;
        localPos.y = -50;

        if (labelButton != null) 
        {
            labelButton.text = LocaleManager.getLiteral("FREE");
        }

        targetscrolly = 230.3359f;
        
        active = true;
    }

    public void Disable()
    {
        active = false;
        bg1.SetActive(false);
        arrow.SetActive(false);
        gameObject.SetActive(false);
    }
    
    void Update()
    {
        if(!active)return;

        // Frame-rate independent; at 60 fps each frame adds about 5 units.
        localPos.y += 300*Time.deltaTime;

        float localpos = (m_TrJump.position - GlobalData.ui.uiStore.transform.position).y;

        // The step that crosses the threshold is still applied below, so the scroll stops one step
        // past it and then stays, since Update returns early from then on.
        if(localpos >0)
        {
            active = false;
        }

        m_TrScroll.localPosition = localPos;

    }
}
