/*
 * Each container registers itself with DataManager when constructed; subclasses fill their tables
 * in Load.
 */
using UnityEngine;

public abstract class DescContianer
{
    public abstract void Load();

    public DescContianer()
    {
        DataManager.Instance.Register(this);
    }
}
