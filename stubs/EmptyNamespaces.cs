// Stand-in: namespaces of Unity's UI and Analytics modules and of DOTween that the game's scripts
// name in a using but take nothing from. Compiled with src/, since a using can't see an empty
// namespace of another assembly.
namespace UnityEngine.UI { }
namespace UnityEngine.Analytics { }
namespace DG.Tweening { }
