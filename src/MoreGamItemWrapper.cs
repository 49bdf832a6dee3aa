/*
 * Serializable wrapper that holds a list of MoreGameItem records, initialized empty rather than
 * null.
 */
using System;
using System.Collections.Generic;
[System.Serializable]
public class MoreGamItemWrapper
{
    public List<MoreGameItem> items = new List<MoreGameItem>();
}
