using UnityEngine;

public class CareTaker : PlayerManager
{
    public override void UpdatePerFrame()
    {
        // Moves 15.7 world units per second forward before the base frame update and the movement
        // step run.
        transform.Translate(Vector3.forward * 15.7f * Time.deltaTime, Space.World);
        base.UpdatePerFrame();
        CharacterMovement();
    }
}
