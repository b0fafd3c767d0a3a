using UnityEngine;
using Xunit;

// The tests share the engine stand-in's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new game session: empty PlayerPrefs and a newly loaded scene.
/// </summary>
public abstract class SceneTest : System.IDisposable {
	protected readonly Scene scene = NewScene();

	static Scene NewScene() {
		PlayerPrefs.DeleteAll();
		return new Scene();
	}

	public void Dispose() {
		Object.Destroy(scene.root);
	}
}
