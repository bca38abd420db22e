// Stand-in for the DOTween tween library (DG.Tweening). Nothing is drawn, so a sequence sets its
// tweens' end values on the transform when it is played or restarted.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum LogBehaviour { Default, Verbose, ErrorsOnly }
	public enum LoopType { Restart, Yoyo, Incremental }
	public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

	public static class DOTween
	{
		public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) { }
		public static Sequence Sequence() { return new Sequence(); }
	}

	public class Tween
	{
		internal Action apply;
	}

	public class Tweener : Tween
	{
		/// <summary>
		/// SetDelay ignores the delay; DOTween waits this long before starting the tween.
		/// </summary>
		public Tweener SetDelay(float delay) { return this; }
	}

	public class Sequence : Tween
	{
		private readonly List<Tween> tweens = new List<Tween>();

		public Sequence Append(Tween t) { tweens.Add(t); return this; }
		public Sequence SetLoops(int loops, LoopType loopType) { return this; }
		public Sequence SetAutoKill(bool autoKill) { return this; }
		public Sequence Play() { foreach (var t in tweens) t.apply(); return this; }
		public void Restart(bool includeDelay) { Play(); }
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener { apply = () => target.localScale = endValue };
		}

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
		{
			// The angles are set at once on world eulerAngles, and mode is ignored. DOTween's
			// DOLocalRotate tweens the local rotation over the duration.
			return new Tweener { apply = () => target.eulerAngles = endValue };
		}
	}
}
