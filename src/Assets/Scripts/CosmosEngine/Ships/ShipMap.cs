// Grid of the ship interiors
public static class ShipMap {

	public static int tileSize = 16;
}
