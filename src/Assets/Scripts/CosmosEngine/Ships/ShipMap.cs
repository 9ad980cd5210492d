// Grid of the ship interiors
public static class ShipMap {

	public const int tileSize = TMXMap.tileSize;
}
