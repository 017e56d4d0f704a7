// Stand-in for Unity's UnityEngine.SceneManagement.SceneManager: scenes are loaded by name through the
// builders registered with Engine.RegisterScene; the load happens at the start of the next Engine.Frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName, null);

        /// <summary>Null (with an error) if the scene isn't registered, as Unity.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            return Engine.RequestLoad(sceneName, op) ? op : null;
        }
    }
}
