/*
 * Draws three voltage and three current phasors into a diagram image returned as bytes. The vector
 * overload packs its arguments and enable flags into phase sets and passes them to the set
 * overload. That overload fills a fresh VectorDiagramViewModel per call and exports its graph.
 */
using Tordenia.Drawing.Services;
using Tordenia.Drawing.VectorDiagram;

using Zaldefen.Common.Math;
using Zaldefen.Products.Tordenia.PmRemote.Controls.Graphs;
using Zaldefen.Products.Tordenia.PmRemote.Properties;
using ObveDex.Model;

namespace Zaldefen.Products.Tordenia.PmRemote.Services;

public class OxyplotVectorDiagramGenerator : IVectorDiagramGenerator
{
	public int Height { get; set; } = 400;
	public int Width { get; set; } = 400;
	public byte[] DrawVectorToByteArray(System.Numerics.Vector2 va_vec, System.Numerics.Vector2 vb_vec, System.Numerics.Vector2 vc_vec, System.Numerics.Vector2 ia_vec, System.Numerics.Vector2 ib_vec, System.Numerics.Vector2 ic_vec, float radius, bool va_enabled = true, bool vb_enabled = true, bool vc_enabled = true, bool ia_enabled = true, bool ib_enabled = true, bool ic_enabled = true)
	{
		// Passes the vector's Y before its X to the MagPhase constructor, so callers must pack the
		// components in that order.
		MagPhase ToMagPhase(System.Numerics.Vector2 v) => new(v.Y, v.X);
		var magV = new PhaseValueSet<MagPhase>()
		{
			Phase1 = ToMagPhase(va_vec),
			Phase2 = ToMagPhase(vb_vec),
			Phase3 = ToMagPhase(vc_vec)
		};
		var magI = new PhaseValueSet<MagPhase>()
		{
			Phase1 = ToMagPhase(ia_vec),
			Phase2 = ToMagPhase(ib_vec),
			Phase3 = ToMagPhase(ic_vec)
		};
		var enableV = new PhaseValueSet<bool>()
		{
			Phase1 = va_enabled,
			Phase2 = vb_enabled,
			Phase3 = vc_enabled
		};
		var enableI = new PhaseValueSet<bool>()
		{
			Phase1 = ia_enabled,
			Phase2 = ib_enabled,
			Phase3 = ic_enabled
		};
		return DrawVectorToByteArray(magV, magI, enableV, enableI);
	}
	public byte[] DrawVectorToByteArray(IPhaseValueSet<MagPhase> voltage, IPhaseValueSet<MagPhase> current, IPhaseValueSet<bool> voltageEnabled, IPhaseValueSet<bool> currentEnabled)
	{
		var model = new VectorDiagramViewModel();

		// Voltages take the even slots 0, 2 and 4 and currents the odd slots 1, 3 and 5, so the
		// six vectors interleave as Va, Ia, Vb, Ib, Vc, Ic and never overwrite each other.
		model.SetVectorRange(voltage, voltageEnabled,
			new PhaseValueSet<string>() { Phase1 = "Va", Phase2 = "Vb", Phase3 = "Vc" },
			index: new PhaseValueSet<int>() { Phase1 = 0, Phase2 = 2, Phase3 = 4 });
		model.SetVectorRange(current, currentEnabled,
			new PhaseValueSet<string>() { Phase1 = "Ia", Phase2 = "Ib", Phase3 = "Ic" },
			index: new PhaseValueSet<int>() { Phase1 = 1, Phase2 = 3, Phase3 = 5 });
		// The exported image uses the Width and Height properties, 400 by 400 unless set.
		return OxyplotExportService.ExportBytes(model.Graph, width: Width, height: Height);
	}
}
