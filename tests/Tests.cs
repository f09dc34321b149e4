/*
 * Checks WebGL keyboard capture and turns off parallel test runs, because the tests share static
 * engine state.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WebGLTests
{
    [Fact]
    public void CaptureAllKeyboardInputReadsBackWhatWasSet()
    {
        WebGLInput.captureAllKeyboardInput = true;
        Assert.True(WebGLInput.captureAllKeyboardInput);
        WebGLInput.captureAllKeyboardInput = false;
        Assert.False(WebGLInput.captureAllKeyboardInput);
    }
}
