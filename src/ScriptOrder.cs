/*
 * Attribute that stores a single integer, order, supplied when the attribute is applied.
 */
using System;
public class ScriptOrder : Attribute
{
    public int order;
    public ScriptOrder(int order)
    {
        this.order = order;
    }
}
