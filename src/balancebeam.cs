 /*
  * Lets the user adjust a beam's height and width in coarse 0.01 or fine 0.001 steps from UI
  * handlers, holds both within fixed limits each frame, shows the measurements as text, and cycles
  * the beam's material on a controller button press.
  */
 using UnityEngine;
using Valve.VR;
using UnityEngine.UI;


public class balancebeam : MonoBehaviour
{

    public SteamVR_Action_Boolean grabPinch = null;
    public SteamVR_Input_Sources inputSource;

    public Material[] _mat;
    int _currentmat = 0;

    public Text current_height;
    public Text current_width;
    public Text current_length;

    public Text current_thickness;

    public void Update()
    {
        Display_measure();
        // Clamping runs after Display_measure, so a value pushed past a limit is shown once before
        // being pulled back. Height stays within 0.01–4 and width within 0.06–1.2.
        if (transform.position.y >= 4)
        {
            transform.position = new Vector3(transform.position.x, 4, transform.position.z);
        }    
        if (transform.position.y <= 0.01)
        {
            transform.position = new Vector3(transform.position.x, 0.01f, transform.position.z);
        }

        
        if (transform.localScale.x > 1.2f)
        {
            transform.localScale = new Vector3(1.2f, transform.localScale.y, transform.localScale.z);
        }       
        if (transform.localScale.x < 0.06f)
        {
            transform.localScale = new Vector3(0.06f, transform.localScale.y, transform.localScale.z);
        }


        if (SteamVR_Actions._default.Button.GetStateDown(SteamVR_Input_Sources.Any))
        {
            // Wraps to the first material after the last; with three materials the index goes 0,
            // 1, 2, 0. An empty _mat array makes the modulo divide by zero and throw.
            _currentmat = (_currentmat + 1) % _mat.Length;
            transform.GetComponent<Renderer>().material = _mat[_currentmat];
        }

    }


    public void  Display_measure()
    {

        current_height.text = "Height: " + this.transform.position.y.ToString();
        current_width.text = "Width: " + this.transform.localScale.x.ToString();
        current_length.text = "Length: " + this.transform.localScale.z.ToString();

        current_thickness.text = "Thickness: " + transform.localScale.y.ToString();
    }

    /// <summary>
    /// Plays the AudioSource on the object that stops touching the beam, so that object must have
    /// one.
    /// </summary>
    void OnCollisionExit(Collision collision)
    {
        collision.transform.gameObject.GetComponent<AudioSource>().Play();
        
    }

    /// <summary>
    /// Each call moves the beam by 0.01 world units; the clamp in Update limits the result.
    /// </summary>
    public void HeightIncrement()
    {

        transform.position += new Vector3(0, 0.01f, 0);
    }
    public void Heightdecrement()
    {
        transform.position += new Vector3(0, -0.01f, 0);
    }

    public void WidthIncrement()
    {
        transform.localScale += new Vector3(0.01f, 0, 0);
    }

    public void WidthDecrement()
    {
        transform.localScale += new Vector3(-0.01f, 0, 0);
    }

    public void Height_unit_Increment()
    {

        transform.position += new Vector3(0, 0.001f, 0);
    }
    public void Height_unit_decrement()
    {
        transform.position += new Vector3(0, -0.001f, 0);
    }

    public void Width_unit_Increment()
    {
        transform.localScale += new Vector3(0.001f, 0, 0);
    }

    public void Width_unit_Decrement()
    {
        transform.localScale += new Vector3(-0.001f, 0, 0);
    }

}
