/*
 * Declares drawing three voltage and three current phasors into image bytes, from phase value sets
 * or from prepared vectors with a radius, each with per-phase enable flags.
 */
using System.Numerics;
using ObveDex.Model;
using MagPhase = Zaldefen.Common.Math.MagPhase;

namespace Tordenia.Drawing.VectorDiagram
{
	public interface IVectorDiagramGenerator
	{
		int Height { get; set; }
		int Width { get; set; }

		public byte[] DrawVectorToByteArray(IPhaseValueSet<MagPhase> voltage, IPhaseValueSet<MagPhase> current, IPhaseValueSet<bool> voltageEnabled, IPhaseValueSet<bool> currentEnabled);

		/// <summary>
		/// In the implementation, X carries the angle in degrees and Y the magnitude.
		/// </summary>
		public byte[] DrawVectorToByteArray(Vector2 va_vec, Vector2 vb_vec, Vector2 vc_vec, Vector2 ia_vec, Vector2 ib_vec, Vector2 ic_vec, float radius, bool va_enabled = true, bool vb_enabled = true, bool vc_enabled = true, bool ia_enabled = true, bool ib_enabled = true, bool ic_enabled = true);
	}
}
