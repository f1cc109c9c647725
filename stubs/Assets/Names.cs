// Stand-in for DOTween (DG.Tweening) and MiniJSON: the game only names their namespaces.
namespace DG.Tweening { class Unused {} }
namespace MiniJSON { class Unused {} }
