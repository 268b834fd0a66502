/*
 * On click, centers this object in its enclosing scroll view, deferring to a parent
 * UICenterOnChild when one exists and otherwise springing a clipped panel toward a computed
 * position.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Center Scroll View on Click")]
public class UICenterOnClick : MonoBehaviour
{
    public Vector3 offsetFromCenter;
    public bool isLandscape;
    public Vector3 offsetFromCenterLandscape;
    public void OnClick()
    {
        UICenterOnChild centerOnChild = NGUITools.FindInParents<UICenterOnChild>(gameObject);
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        // When a UICenterOnChild is found but disabled, the click does nothing and the panel
        // branch is skipped.
        if (centerOnChild != null)
        {
            if (centerOnChild.enabled)
            {
                centerOnChild.CenterOn(transform);
            }
        }
        else if (panel && panel.clipping != UIDrawCall.Clipping.None)
        {
            UIScrollView scrollView = panel.GetComponent<UIScrollView>();
            // Negating the object's panel-space position gives the panel offset that brings it to
            // the origin, e.g. (120, -40) becomes (-120, 40).
            Vector3 target = -panel.cachedTransform.InverseTransformPoint(transform.position);
            target += isLandscape ? offsetFromCenterLandscape : offsetFromCenter;
            // An axis the scroll view cannot move keeps the panel's current coordinate.
            if (!scrollView.canMoveHorizontally)
            {
                target.x = panel.cachedTransform.localPosition.x;
            }
            if (!scrollView.canMoveVertically)
            {
                target.y = panel.cachedTransform.localPosition.y;
            }
            SpringPanel.Begin(panel.cachedGameObject, target, 6f);
        }
    }
}
