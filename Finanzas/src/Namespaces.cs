// Namespaces of this program that the code imports but that hold nothing here.
namespace Finanzas.Properties { }
namespace Finanzas.Formularios { }
namespace Finanzas.Script_Chile { }
namespace Finanzas_Rich.Formularios { }
