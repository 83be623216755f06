// Stands in for Unity's Input System (UnityEngine.InputSystem): the host sets an action's value, as a device would.
namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        bool enabled;
        public Vector2 value;
        public void Enable() => enabled = true;
        public T ReadValue<T>() where T : struct => enabled ? (T)(object)value : default;
    }
}
