using UnityEngine;

public class InputSwitch : MonoBehaviour
{
    public InputMode currentMode;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            // Switch input mode when the Tab key is pressed
            currentMode = (currentMode == InputMode.VR) ? InputMode.PC : InputMode.VR;
            SwitchInputMode(currentMode);
        }
    }

    private void SwitchInputMode(InputMode newMode)
    {
        // Show the cursor only in PC mode
        switch (newMode)
        {
            case InputMode.VR:
                Cursor.visible = false;
                break;
            case InputMode.PC:
                Cursor.visible = true;
                break;
        }
    }
}
