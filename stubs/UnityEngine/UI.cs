// Stand-in for the Unity engine (written from the scripts' calls, not Unity's code):
// UI parts that hold what the screen shows, and the EventSystems handler interfaces.
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class CanvasRenderer : Component
    {
        public Color color = Color.white;
        public void SetColor(Color c) => color = c;
    }

    public class CanvasGroup : Component
    {
        public bool blocksRaycasts = true;
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// These derive straight from Behaviour and draw nothing, while Unity's Text, Image and
    /// RawImage are MonoBehaviour-based graphics rendered through a CanvasRenderer.
    /// </summary>
    public class Text : Behaviour { public string text = ""; }
    public class Image : Behaviour { public Sprite sprite; public Color color = Color.white; }
    public class RawImage : Behaviour { public Color color = Color.white; }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public GameObject pointerDrag;
    }

    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
}
