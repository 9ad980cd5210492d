//the palette (HexToColor and the DB colours) under the name its callers use
public class CRUtils : RXColors
{
}
