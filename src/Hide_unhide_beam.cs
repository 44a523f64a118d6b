/*
 * Hides or restores a beam object from a UI Toggle: checked moves it below the origin at zero
 * scale, and unchecked puts it back at a fixed position and size.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hide_unhide_beam : MonoBehaviour
{
    private Toggle m_toggle;
    public GameObject beamObject;
    // Start is called before the first frame update
    void Start()
    {
        m_toggle = GetComponent<Toggle>();
        // The listener ignores the value it is passed and reads the toggle itself, so a Toggle
        // must sit on the same object before Start runs.
        m_toggle.onValueChanged.AddListener((isOn) => { ToggleValueChanged(m_toggle); });
    }

    private void ToggleValueChanged(Toggle toggle)
    {

        if (toggle.isOn == true)
        {
            
            
            beamObject.transform.position = new Vector3(0, -1, 0);
            beamObject.transform.localScale = new Vector3(0, 0, 0);
            


        } else if (toggle.isOn == false)
        {
           
            beamObject.transform.position = new Vector3(0, 0.5f, -1.664f);
            beamObject.transform.localScale = new Vector3(0.3f, 0.05f, 3.65f);

        }
    }

}
