// 游戏自己的命名空间：原工程里有 using，但其中的类型都不在这里。空声明让这些 using 能解析。
namespace Welmerel.TorlaNix.Script.Language { }
namespace Welmerel.TorlaNix.Script.DataConfig { }
namespace MiniGameBallon { }
namespace AIMeshMove { }
