// Stand-in for Anima2D's SpriteMeshInstance: a sprite mesh's renderer, of which the game sets the colour.
using UnityEngine;

namespace Anima2D
{
    public class SpriteMeshInstance : Behaviour
    {
        public Color color = Color.white;
    }
}
