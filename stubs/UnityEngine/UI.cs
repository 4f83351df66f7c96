// Stand-in for the Unity engine's UI and scene loading, not the engine: a button that calls its
// listeners, and a scene load that leaves an empty scene.
using System;

namespace UnityEngine.UI {
    public class Button : MonoBehaviour {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent {
            Action listeners;
            public void AddListener(Action call) { listeners += call; }
            public void Invoke() { listeners?.Invoke(); }
        }
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        // The host's frame count, input and network state start anew with the scene.
        public static void LoadScene(string sceneName) {
            Host.objects.Clear();
            Host.invokes.Clear();
            Host.coroutines.Clear();
            Host.destroys.Clear();
            Host.touching.Clear();
            Host.input.Clear();
            Host.frames = 0;
            Networking.NetworkServer.active = Networking.NetworkClient.active = false;
        }
    }
}
