public enum AmmoType
{
    RoundShot,
    ChainShot,
    GrapeShot
}
