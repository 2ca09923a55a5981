// Each test starts from an empty scene; the stand-in's state is static, so tests run one at a time.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Cena
{
	protected Cena() => EngineHost.Reset();

	protected static void Perto(Vector3 esperado, Vector3 atual) => Assert.True((esperado - atual).magnitude < 1e-3f, esperado + " != " + atual);
}
