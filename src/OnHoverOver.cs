/*
 * Swaps two UI panels while the pointer is over this element: entering shows the alternate panel
 * and hides the normal one, and leaving restores the normal panel.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OnHoverOver : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public GameObject hoverPanel;
    public GameObject hoverPanelAlt;
    
    public void OnPointerEnter(PointerEventData eventData)
    {
        hoverPanelAlt.SetActive(true);
        hoverPanel.SetActive(false);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        hoverPanelAlt.SetActive(false);
        hoverPanel.SetActive(true);
    }
}
