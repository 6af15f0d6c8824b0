/*
 * Plain holder pairing a type code with a value, both integers.
 */
using UnityEngine;

public class RandomMagicInfo
{
    public int randomMagicType;
    public int randomMagicValue;
}
