// Stands in for the VacuumShaders "Terrain To Mesh" asset: WeaponScript only names its namespace.
namespace VacuumShaders.TerrainToMesh { }
