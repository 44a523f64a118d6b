/*
 * Applies one of six inspector-set beam presets to this object's transform when a button handler
 * is called, each setting height as world Y and width, thickness and length as X, Y and Z scale.
 * Update fills a zero thickness with the object's current Y scale and a zero length with 5 every
 * frame, so a preset left at zero still gets a thickness and length. Each preset handler also
 * resizes three leg objects through BeamLegs, with presets 1–2 using leg height 0.5 and presets
 * 3–6 using 1.5. Other handlers swap the material or shrink the beam out of view.
 */
using UnityEngine;

public class Preset_BtnSetting : MonoBehaviour
{
    /// <summary>
    /// Three leg objects whose Y scale BeamLegs sets; all three must be assigned before any preset
    /// button is used.
    /// </summary>
    public GameObject _beamLegs1;
    public GameObject _beamLegs2;
    public GameObject _beamLegs3;

    [Header("Button1 Settings")]
    public float HeightBtn_1;
    public float WidthBtn_1;
    public float LengthBtn_1;
    public float ThicknessBtn_1;

    [Header("Button2 Settings")]
    public float HeightBtn_2;
    public float WidthBtn_2;
    public float LengthBtn_2;
    public float ThicknessBtn_2;

    [Header("Button3 Settings")]
    public float Height_Btn3;
    public float WidthBtn_3;
    public float LengthBtn_3;
    public float ThicknessBtn_3;

    [Header("Button3 Settings")]
    public float Height_Btn4;
    public float WidthBtn_4;
    public float LengthBtn_4;
    public float ThicknessBtn_4;

    [Header("Button3 Settings")]
    public float Height_Btn5;
    public float WidthBtn_5;
    public float LengthBtn_5;
    public float ThicknessBtn_5;

    [Header("Button3 Settings")]
    public float Height_Btn6;
    public float WidthBtn_6;
    public float LengthBtn_6;
    public float ThicknessBtn_6;
    public Material _mat;

    /// <summary>
    /// Runs every frame, so the defaults are in place before any button press after the first
    /// frame, and a value set to 0 at runtime is replaced on the next frame. The thickness fallback
    /// reads this object's own Y scale, which after a preset equals that preset's thickness.
    /// Example: ThicknessBtn_3 of 0 with a current Y scale of 0.05 becomes 0.05.
    /// </summary>
    public void Update()
    {
        if (ThicknessBtn_1 == 0)
        {            
            ThicknessBtn_1 = transform.localScale.y;
        }
        if (ThicknessBtn_2 == 0)
        {
            ThicknessBtn_2 = transform.localScale.y;
        }
        if (ThicknessBtn_3 == 0)
        {
            ThicknessBtn_3 = transform.localScale.y;
        }
        if (ThicknessBtn_4 == 0)
        {
            ThicknessBtn_4 = transform.localScale.y;
        }
        if (ThicknessBtn_5 == 0)
        {
            ThicknessBtn_5 = transform.localScale.y;
        }
        if (ThicknessBtn_6 == 0)
        {
            ThicknessBtn_6 = transform.localScale.y;
        }

        if (LengthBtn_1 == 0)
        {
            LengthBtn_1 = 5f;
        }
        if (LengthBtn_2 == 0)
        {
            LengthBtn_2 = 5f;
        }
        if (LengthBtn_3 == 0)
        {
            LengthBtn_3 = 5f;
        }
        if (LengthBtn_4 == 0)
        {
            LengthBtn_4 = 5f;
        }
        if (LengthBtn_5 == 0)
        {
            LengthBtn_5 = 5f;
        }
        if (LengthBtn_6 == 0)
        {
            LengthBtn_6 = 5f;
        }


    }


    /// <summary>
    /// Keeps the current world X and Z so only the height moves; the scale is set absolutely, not
    /// added to the current one.
    /// </summary>
    public void btn1_setting()
    {
        transform.position = new Vector3(transform.position.x, HeightBtn_1, transform.position.z);
        transform.localScale = new Vector3(WidthBtn_1, ThicknessBtn_1, LengthBtn_1);
        BeamLegs(0.5f);
    }
    public void btn2_setting()
    {
        transform.position = new Vector3(transform.position.x, HeightBtn_2, transform.position.z);
        transform.localScale = new Vector3(WidthBtn_2, ThicknessBtn_2, LengthBtn_2);
        BeamLegs(0.5f);
    }
    public void btn3_setting()
    {
        transform.position = new Vector3(transform.position.x, Height_Btn3, transform.position.z);
        transform.localScale = new Vector3(WidthBtn_3, ThicknessBtn_3, LengthBtn_3);
        BeamLegs(1.5f);
    }
    public void btn4_setting()
    {
        transform.position = new Vector3(transform.position.x, Height_Btn4, transform.position.z);
        transform.localScale = new Vector3(WidthBtn_4, ThicknessBtn_4, LengthBtn_4);
        BeamLegs(1.5f);
    }
    public void btn5_setting()
    {
        transform.position = new Vector3(transform.position.x, Height_Btn5, transform.position.z);
        transform.localScale = new Vector3(WidthBtn_5, ThicknessBtn_5, LengthBtn_5);
        BeamLegs(1.5f);
    }
    public void btn6_setting()
    {
        transform.position = new Vector3(transform.position.x, Height_Btn6, transform.position.z);
        transform.localScale = new Vector3(WidthBtn_6, ThicknessBtn_6, LengthBtn_6);
        BeamLegs(1.5f);
    }

    /// <summary>
    /// Replaces the Renderer's material with _mat, so this object needs a Renderer.
    /// </summary>
    public void color_setting()
    {
        transform.GetComponent<Renderer>().material = _mat;
    }

    /// <summary>
    /// Moves the beam just below the world origin and shrinks it to a thin sliver, which hides it
    /// without disabling the object; any preset button brings it back.
    /// </summary>
    public void Hide_beam()
    {
        transform.position = new Vector3(0, -0.1f,0);
        transform.localScale = new Vector3(0.01f, 0.01f, 2f);
    }

    /// <summary>
    /// GetComponentInChildren&lt;Transform&gt; checks the object itself first, so it returns the
    /// leg's own transform; X and Z are kept and only Y becomes the given height. Example: a leg
    /// scaled (0.1, 0.5, 0.1) with height 1.5 becomes (0.1, 1.5, 0.1).
    /// </summary>
    public void BeamLegs(float height)
    {
                      
        _beamLegs1.transform.localScale = new Vector3(_beamLegs1.GetComponentInChildren<Transform>().localScale.x, height, _beamLegs1.GetComponentInChildren<Transform>().localScale.z);
        _beamLegs2.transform.localScale = new Vector3(_beamLegs2.GetComponentInChildren<Transform>().localScale.x,height, _beamLegs2.GetComponentInChildren<Transform>().localScale.z);
        _beamLegs3.transform.localScale = new Vector3(_beamLegs3.GetComponentInChildren<Transform>().localScale.x,height, _beamLegs3.GetComponentInChildren<Transform>().localScale.z);

    }

}
