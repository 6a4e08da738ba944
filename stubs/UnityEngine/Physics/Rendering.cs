// Stand-in for UnityEngine.Renderer, SpriteRenderer, MeshRenderer, ParticleSystem, Animator (Unity engine): state only, for running the scripts headless.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public int sortingOrder { get; set; }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public sealed class MeshRenderer : Renderer { }

    public sealed class ParticleSystem : Component { }

    public class RuntimeAnimatorController : Object { }

    public sealed class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
    }
}
