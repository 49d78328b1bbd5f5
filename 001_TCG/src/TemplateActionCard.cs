/*
 * Gives an action card drag-and-drop behaviour. OnSafeStart adds a drag item to the main widget
 * and routes its drag events to the public callbacks, which must all be assigned before the first
 * drag because they are called without a null check. While a drag runs, the card's UIWidget is
 * replaced by a UIPanel at depth 1000 so the card draws above other UI, and drag end swaps the
 * panel back for a widget. RefreshCoolDownState turns the main widget's collider off during
 * cooldown, so the card cannot be touched.
 */
using System;
using UnityEngine;
using UniRx;
public partial class TemplateActionCard
{
    private UIDragDropItem m_dragHandle;
    UIEventListener m_eventListener;
    FavorData.FavorActionData m_favorActionData;

    public void RefreshCoolDownState(bool bIsCDing)
    {
        // Cards without a main widget or a box collider are left as they are.
        if ((m_MainWidget == null) || (!m_MainWidget.hasBoxCollider))
        {
            return;
        }

        m_MainWidget.collider.enabled = !bIsCDing;
    }

    public Action<GameObject> onDragStart { get; set; }
    public Action<Vector2> onDrag { get; set; }
    public Action<GameObject> onDragEnd { get; set; }
    public Action<GameObject, GameObject> onDrop { get; set; }


    protected override void OnSafeStart () {
        m_dragHandle = m_MainWidget.gameObject.AddComponent<UIDragDropItem>();
        m_dragHandle.restriction = UIDragDropItem.Restriction.None;
        m_eventListener = UIEventListener.Get(m_MainWidget.gameObject);
        m_eventListener.onDragStart = new UIEventListener.VoidDelegate(go =>                    
        {
            Debug.Log("$$$ actionCard start Drag");
            UIWidget oriComponent = GetComponent<UIWidget>();
            // The object is deactivated before the swap and reactivated after it, so OnEnable runs
            // again on the new panel.
            oriComponent.gameObject.SetActive(false);
            UnityEngine.Object.DestroyImmediate(oriComponent);
            UIPanel newComponent = this.gameObject.AddComponent<UIPanel>();
            newComponent.depth = 1000;
            newComponent.gameObject.SetActive(true);

            onDragStart(go);
        });
        m_eventListener.onDrag = new UIEventListener.VectorDelegate((GameObject go, Vector2 delta) =>
        {
            onDrag(delta);
        });
        m_eventListener.onDragEnd = new UIEventListener.VoidDelegate(go =>
        {
            UIPanel compt1 = this.gameObject.GetComponent<UIPanel>();
            if (compt1 != null)
            {
                UnityEngine.Object.DestroyImmediate(compt1);
            }

            UIWidget compt = GetComponent<UIWidget>();
            if (compt == null)
            {
                compt = this.gameObject.AddComponent<UIWidget>();
            }
            // Toggling the object off and on runs OnEnable again on the restored widget.
            compt.gameObject.SetActive(false);
            compt.gameObject.SetActive(true);

            onDragEnd(go);

        });
        m_eventListener.onDrop = new UIEventListener.ObjectDelegate((GameObject go, GameObject obj) =>
        {
            onDrop(go, obj);
        });
    }

    private void onCostStrChanged(string costStr) {
        m_CostNum.text = costStr;
    }
}
