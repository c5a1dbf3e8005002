/*
 * Exposes six string properties on top of MasterBase, with private setters so outside code can
 * only read them.
 */
using UnityEngine;

public class FortuneBase : MasterBase
{
    public string Hamster { get; private set; }
    public string Otter { get; private set; }
    public string Turtle { get; private set; }
    public string Rabbit { get; private set; }
    public string Axolotl { get; private set; }
    public string Sloth { get; private set; }
}
