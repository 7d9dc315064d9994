/*
 * An empty PointerMark subtype that adds no behaviour of its own.
 */
using UnityEngine;

public class PointerMarkOilTower : PointerMark 
{

}
