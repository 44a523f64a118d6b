/*
 * Runs the Beam scene through Session commands and checks the printed state of its objects. The
 * tests cover the measure texts, the clamped position and scale, materials cycled by VR input,
 * preset poses and leg sizes, and the hide toggle, lift and teleport. work.Run returns the printed
 * output, which the assertions search.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The Beam scene: the operator's steps and clamps, the presets, the hide toggle, the lift and the
/// teleport, run through the start.
/// </summary>
public class BeamTests
{
    [Fact]
    public void OperatorStepsAreClampedAndShownWhileButtonCyclesTheMaterialAndFootSounds()
    {
        using Workspace work = new Workspace();
        // Each call or move is followed by a one-frame wait before show, because call and move run
        // no frame themselves.
        string output = work.Run("Beam",
            "call Beam HeightIncrement", "call Beam Width_unit_Decrement", "wait 0.1", "show HeightText", "show WidthText",
            "move Beam 0 6 0", "wait 0.1", "show Beam", "move Beam 0 -1 0", "wait 0.1", "show Beam",
            "vr Button", "vr Button", "show Beam", "vr Button", "vr InteractUI", "show Beam", "exit Beam Foot");

        Assert.Contains("Text: text \"Height: 0.51\"", output);
        Assert.Contains("Text: text \"Width: 0.29900002\"", output);
        // A y of 6 is brought down to 4, and a y of -1 up to 0.01, within one frame.
        Assert.Contains("Beam: active True, position (0, 4, 0)", output);
        Assert.Contains("Beam: active True, position (0, 0.01, 0)", output);
        // Two Button presses leave Material3 on the renderer; a third press followed by InteractUI
        // brings back Material1.
        Assert.Contains("Renderer: material Material3", output);
        Assert.Contains("Renderer: material Material1", output);
        Assert.Contains("Foot plays its sound", output);
        Assert.True(Workspace.Find("Foot").GetComponent<AudioSource>().isPlaying);

        // A scale set straight on the transform, outside any command, is also clamped by the next
        // frame: an x of 2 becomes 1.2 and an x of 0.01 becomes 0.06.
        Transform beam = Workspace.Find("Beam").transform;
        beam.localScale = new Vector3(2, 0.05f, 3.65f);
        Engine.Step(0.1f);
        Assert.Equal(1.2f, beam.localScale.x);
        beam.localScale = new Vector3(0.01f, 0.05f, 3.65f);
        Engine.Step(0.1f);
        Assert.Equal(0.06f, beam.localScale.x);
    }

    [Fact]
    public void PresetsPoseTheBeamResizeTheLegsAndSetItsLook()
    {
        using Workspace work = new Workspace();
        // Preset fields are set before the matching btn call reads them. Preset 3 gives y 0.4, x
        // scale 0.2 and a length of 5 it was not given; preset 1 takes all four values.
        string output = work.Run("Beam",
            "set Beam Height_Btn3 0.4", "set Beam WidthBtn_3 0.2", "call Beam btn3_setting", "show Beam", "show Leg1",
            "set Beam HeightBtn_1 0.2", "set Beam WidthBtn_1 0.3", "set Beam LengthBtn_1 2", "set Beam ThicknessBtn_1 0.1",
            "call Beam btn1_setting", "show Beam", "show Leg3",
            "call Beam color_setting", "call Beam Hide_beam", "show Beam");

        Assert.Contains("Beam: active True, position (0, 0.4, -1.664), scale (0.2, 0.05, 5)", output);
        Assert.Contains("Leg1: active True, position (0, 0, 0), scale (1, 1.5, 1)", output);
        Assert.Contains("Beam: active True, position (0, 0.2, -1.664), scale (0.3, 0.1, 2)", output);
        Assert.Contains("Leg3: active True, position (0, 0, 0), scale (1, 0.5, 1)", output);
        Assert.Contains("Beam: active True, position (0, -0.1, 0), scale (0.01, 0.01, 2)", output);
        Assert.Contains("Renderer: material PresetMaterial", output);
    }

    [Fact]
    public void ToggleHidesAndRestoresTheBeamTheLiftFollowsAndTheRigTeleports()
    {
        using Workspace work = new Workspace();
        // wait 0.4 catches the lift halfway, at y 0.25 of the beam's 0.5; one more second later it
        // has reached 0.5.
        string output = work.Run("Beam",
            "set HideToggle isOn true", "show Beam", "set HideToggle isOn false", "show Beam",
            "wait 0.4", "show Lift", "wait 1", "show Lift", "call Teleport Move", "show CameraRig");

        Assert.Contains("Beam: active True, position (0, -1, 0), scale (0, 0, 0)", output);
        Assert.Contains("Beam: active True, position (0, 0.5, -1.664), scale (0.3, 0.05, 3.65)", output);
        Assert.Contains("Lift: active True, position (0, 0.25, 0)", output);
        Assert.Contains("Lift: active True, position (0, 0.5, 0)", output);
        Assert.Contains("CameraRig: active True, position (0, 0, -4)", output);
    }
}
