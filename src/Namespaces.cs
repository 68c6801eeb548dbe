// Namespaces that the scripts import and that hold no type the code needs.
namespace Debugger { }
namespace Bow.Debugger { }
namespace Bow.EventCenter { }
namespace Bow.Modle { }
namespace Bow.Protocal { }
namespace Bow.Scene { }
namespace GameClientLib { }
namespace PublicData { }
namespace PublicData.CityModel { }
namespace PublicData.Pkg { }
namespace PublicData.Pkg.GameLog { }
namespace PublicData.TableInfo { }
namespace PublicLibrary.Packet { }
namespace PublicLibrary.DataStruct { }
