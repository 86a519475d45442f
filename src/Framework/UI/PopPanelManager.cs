/*
 * Opens pop-up widgets. Every call makes a new instance of the prefab, named widgetName, as the
 * last (topmost) child of the pop panel, so pop-ups stack in the order they were opened; widgets
 * already open stay as they are, and a widget closes by destroying itself.
 */
using UnityEngine;

namespace Framework.UI
{
    public static class PopPanelManager
    {
        public static GameObject AddPopWidgetToPopPanel(string prefabPath, string widgetName, GameObject popPanel)
        {
            GameObject widget = NGUITools.AddChild(popPanel, Resources.Load(prefabPath) as GameObject);
            widget.name = widgetName;
            return widget;
        }
    }
}
