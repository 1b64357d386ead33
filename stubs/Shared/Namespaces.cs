// Stand-in for framework namespaces that the project's files import but whose types they do not use.
namespace Infragistics.Serialization { }
namespace Infragistics.Licensing { }
namespace Infragistics.Components.Styling { }
namespace Infragistics.Shared.Licensing { }
namespace Infragistics.Shared.SoapSerializers { }
namespace Infragistics.Win.Design { }
namespace Infragistics.Win.Resources { }
namespace Infragistics.Win.Accessibility { }
namespace Infragistics.Win.DrawFilters { }
namespace Infragistics.Win.CalcEngine { }
namespace Infragistics.Win.EmbeddableEditors { }
namespace Infragistics.Win.AppStyling.Runtime { }
namespace Infragistics.Win.UltraWinScrollBar { }
namespace Infragistics.Win.UltraWinMaskedEdit { }
namespace Infragistics.Win.UltraWinToolTip { }
namespace Infragistics.Win.UltraWinGrid { }
namespace Infragistics.Win.UltraWinCalcManager { }
