using UnityEngine;
using Xunit;

// The stand-in's scene and Time are static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its own objects in a fresh stand-in scene.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayMode.Reset();
    }
}
