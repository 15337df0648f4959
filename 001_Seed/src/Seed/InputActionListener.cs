/*
 * Bundles an InputAction callback with a prior value and an on-by-default active flag.
 */
namespace Seed {
    internal class InputActionListener {
        public delegate void InputActionCallBack(InputAction inputAction);

        public InputActionCallBack callBack;
        public int prior;
        public bool active = true;
    }
}
