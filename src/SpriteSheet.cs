/*
 * Animates one row of a sprite sheet. Update adds up frame time, and after each interval of _fps
 * seconds it moves the column index one step, wrapping to 0 only when loop is set. It writes the
 * texture offset and scale to the material only when the index differs from _lastIndex.
 * setSettings resets that state so the animation restarts at column 0.
 */
using UnityEngine;

/// <summary>
/// Steps one row of a sprite sheet across its columns by moving the texture offset.
/// </summary>
public class SpriteSheet : MonoBehaviour {
	public int _uvTieX;
	public int _uvTieY;
	public float _fps;
	public bool loop;
	private Vector2 _size;
	private Renderer _myRenderer;
	private int index;
	private Vector2 offset;
	private float TimeSinceLastframe;

	public int _lastIndex = -1;

	
	private void Start() {
    _size = new Vector2(1.0f/_uvTieX, 1.0f/_uvTieY);
    _myRenderer = renderer;
    if (_myRenderer == null) {
      enabled = false;
    }

    offset = new Vector2(0.1f,0f);
	}

	void Update ()
	{
		TimeSinceLastframe += Time.deltaTime;
		if(TimeSinceLastframe > _fps)
		{
			TimeSinceLastframe -= _fps;

			if(index < _uvTieX - 1)
			{
				index ++;
			}

			else if(loop == true && index >= _uvTieX-1)
			{
				index = 0;
			}
		}

		if(index != _lastIndex)
		{
			int u = index % _uvTieX;

			// The offset is the column times the tile width. With _uvTieX of 4, each tile is 0.25
			// wide, so column 2 gives an x offset of 0.5.
			offset.x = u * _size.x;

			_myRenderer.material.SetTextureOffset("_MainTex", offset);
			_myRenderer.material.SetTextureScale("_MainTex", _size);
			_lastIndex = index;

		}
	
		if (loop == true && (_lastIndex == _uvTieX-1))
		{
			_lastIndex = -1;
		}

	}
	public void setSettings()
	{
		_lastIndex = -1;
		index = 0;
		TimeSinceLastframe = 0;
    _size = new Vector2(1.0f/_uvTieX, 1.0f/_uvTieY);
    _myRenderer = renderer;
    if (_myRenderer == null) {
      enabled = false;
    }
    offset = new Vector2(0.1f,0f);
	}
}
