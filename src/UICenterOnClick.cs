using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Center Scroll View on Click")]
public class UICenterOnClick : MonoBehaviour
{
    public Vector3 offsetFromCenter;
    public bool isLandscape;
    public Vector3 offsetFromCenterLandscape;
    public void OnClick()
    {
        UICenterOnChild uICenterOnChild = NGUITools.FindInParents<UICenterOnChild>(base.gameObject);
        UIPanel uIPanel = NGUITools.FindInParents<UIPanel>(base.gameObject);
        // A disabled centering helper still blocks the spring below.
        if (uICenterOnChild != null)
        {
            if (uICenterOnChild.enabled)
            {
                uICenterOnChild.CenterOn(base.transform);
            }
        }
        else if ((bool)uIPanel && uIPanel.clipping != UIDrawCall.Clipping.None)
        {
            UIScrollView component = uIPanel.GetComponent<UIScrollView>();
            // Negating the item's panel-local position puts the item at the panel origin; an item
            // at (0, -300) yields (0, 300).
            Vector3 vector = 
                (-uIPanel.cachedTransform.InverseTransformPoint(base.transform.position));
            vector += (isLandscape ? offsetFromCenterLandscape : offsetFromCenter);
            // Locked axes keep the panel's current value, so only scrollable axes move.
            if (!component.canMoveHorizontally)
            {
                vector.x = uIPanel.cachedTransform.localPosition.x;
            }
            if (!component.canMoveVertically)
            {
                vector.y = uIPanel.cachedTransform.localPosition.y;
            }
            SpringPanel.Begin(uIPanel.cachedGameObject, vector, 6f);
        }
    }
}
