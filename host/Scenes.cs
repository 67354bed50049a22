// The host's part of the scenes (the engine's scene files are not rebuilt): build index 0 is the intro, 1 the
// game scene. Each builder makes the objects the scripts find by name, with their components; Inspector fills
// what the scene would have assigned.
using UnityEngine;

namespace Host
{
    public static class Scenes
    {
        public static void Register()
        {
            Engine.RegisterScene(0, BuildIntro);
            Engine.RegisterScene(1, BuildGame);
        }

        static Camera MainCamera()
        {
            GameObject go = new GameObject("Main Camera");
            go.tag = "MainCamera";
            return go.AddComponent<Camera>();
        }

        static void BuildIntro()
        {
            Inspector.Placeholders.Clear();
            Camera camera = MainCamera();

            GameObject manager = new GameObject("GameManager");
            manager.AddComponent<GameManager>();
            Inspector.Fill(manager.AddComponent<Fading>());

            Inspector.Fill(new GameObject("Fading").AddComponent<Fading>());
            Inspector.Fill(new GameObject("IntroScene").AddComponent<IntroScene>());
            IntroManager intro = new GameObject("IntroManager").AddComponent<IntroManager>();
            intro.mainCamera = camera;
            Inspector.Fill(intro);
        }

        static void BuildGame()
        {
            Inspector.Placeholders.Clear();
            MainCamera();
        }
    }
}
