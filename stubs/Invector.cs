// Stand-in for Invector's third-person controller package, not its code: the AI controller's
// health, and the namespaces that vItemAttributes.cs imports.
namespace Invector
{
    public class v_AIController : UnityEngine.MonoBehaviour
    {
        public float maxHealth = 100;
        public float currentHealth = 100;
    }
}

namespace Invector.vCharacterController { }
namespace Invector.IK { }
namespace Invector.Utils { }
