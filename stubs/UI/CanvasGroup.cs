// Stands in for UnityEngine.CanvasGroup: keeps alpha and interactable for a group of UI objects.
namespace UnityEngine
{
    public sealed class CanvasGroup : Behaviour
    {
        private float m_Alpha = 1f;

        public float alpha
        {
            get { return m_Alpha; }
            set { m_Alpha = Mathf.Clamp(value, 0f, 1f); }
        }

        public bool interactable { get; set; } = true;
    }
}
