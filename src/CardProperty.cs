using UnityEngine;

/// <summary>
/// The slot that a card of a card group stands in; MovementScript moves these flags.
/// </summary>
public class CardProperty : MonoBehaviour
{
    public bool leftCard;
    public bool middleCard;
    public bool rightCard;
    public bool spareLeftCard;
    public bool spareRightCard;
}
