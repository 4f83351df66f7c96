// Stand-in for the Unity engine's networking (UNet), not the engine: a host in one process, both
// server and local client, so a command runs in place and the client call it makes does too.
using System;

namespace UnityEngine.Networking {
    [AttributeUsage(AttributeTargets.Field)]
    public class SyncVarAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public class CommandAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public class ClientRpcAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public class ClientCallbackAttribute : Attribute { }

    public class NetworkBehaviour : MonoBehaviour {
        public bool isServer { get { return NetworkServer.active; } }
        public bool isLocalPlayer { get; internal set; }
        public virtual void OnStartLocalPlayer() { }
    }

    public static class NetworkServer {
        public static bool active { get; internal set; }

        // The local client shares the server's scene, so a spawned object is already there for it.
        public static void Spawn(GameObject obj) { }
    }

    public static class NetworkClient {
        public static bool active { get; internal set; }
    }

    public class NetworkManager : MonoBehaviour {
        public GameObject playerPrefab;

        public void StartHost() {
            NetworkServer.active = NetworkClient.active = true;
            GameObject player = Instantiate(playerPrefab);
            NetworkServer.Spawn(player);
            foreach (NetworkBehaviour b in player.GetComponentsInChildren<NetworkBehaviour>()) {
                b.isLocalPlayer = true;
                b.OnStartLocalPlayer();
            }
        }
    }
}
