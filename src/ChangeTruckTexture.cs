/*
 * Toggles a set of truck renderers between red and yellow textures, flipping each one according to
 * its own current texture.
 */
using UnityEngine;

public class ChangeTruckTexture : MonoBehaviour
{
	public Texture yellowTexture;

	public Texture redTexture;

	public MeshRenderer[] rend;

	public void ChangeTexture()
	{
		// The first renderer's second material slot holds the toggled texture; the others use
		// their main material.
		if (this.rend[0].materials[1].mainTexture == this.redTexture)
		{
			this.rend[0].materials[1].mainTexture = this.yellowTexture;
		}
		else
		{
			this.rend[0].materials[1].mainTexture = this.redTexture;
		}
		// This loop handles renderers 1 to 6, so rend needs at least seven entries.
		for (int i = 1; i < 7; i++)
		{
			if (this.rend[i].material.mainTexture == this.redTexture)
			{
				this.rend[i].material.mainTexture = this.yellowTexture;
			}
			else
			{
				this.rend[i].material.mainTexture = this.redTexture;
			}
		}
	}
}
