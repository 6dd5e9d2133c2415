// Stand-in for the DOTween library (DG.Tweening), which no registry serves: three scripts name the
// namespace and call nothing of it, so one type lets the using resolve.
namespace DG.Tweening
{
	public static class DOTween
	{
	}
}
