/*
 * Glue between native conversion structures and managed objects, plus module start-up and shutdown
 * hooks. Native "Root" structures keep their managed partner alive through a GCHandle stored as a
 * 64-bit value at offset zero. For each of these the required order is: allocate an empty handle,
 * set its target, read the target, then free it. Reference properties of Sen elements are filled
 * by reflection or by configuration data, from candidate objects chosen by class GUID. The
 * module-level functions at the end reset and test load flags, and run exit callbacks once on
 * unload.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using ATL;
using CSInfrastructure.FluentConfiguration;
using DataModelConversion;
using DataModelConversion.ConversionUtils.Geometry;
using DataModelConversion.ConversionUtils.Utils;
using DataModelDataAccess.Attributes;
using ModelExchanger.Tortetra.DataAccess.Contracts;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using DraneNia.TortetraEngineer.Conversion.Models.Configuration;
using senMap;

internal unsafe partial class Module1
{
	internal static void cay(_As_cdecl_managed_effective_arguments_t* f)
	{
	}

	/// <summary>
	/// Copies the 8-byte pointer stored at f into _Obj; both branches do the same copy.
	/// </summary>
	internal static void cbg(DataModelConversionNative.sTortetraToSenConfigurationStatus** _Obj, DataModelConversionNative.sTortetraToSenConfigurationStatus** f)
	{
		byte b = default(byte);
		DataModelConversionNative.sTortetraToSenConfigurationStatus** ptr2;
		DataModelConversionNative.sTortetraToSenConfigurationStatus** ptr;
		if (b != 0)
		{
			ptr2 = f;
			ptr = _Obj;
			*(long*)ptr = *(long*)ptr2;
		}
		else
		{
			ptr = _Obj;
			ptr2 = f;
			*(long*)ptr = *(long*)ptr2;
		}
	}

	internal static void cbp(_Clear_guard<DataModelConversionNative.sSurfaceActionDistributionModel>* f)
	{
		// The guard's first 8 bytes hold the guarded pointer; zero means nothing is held, so cbq
		// is not called.
		if (*(nint*)f != 0)
		{
			cbq(*(DataModelConversionNative.sSurfaceActionDistributionModel**)f);
		}
	}

	/// <summary>
	/// Returns the CRT 64-bit time in seconds; when _Time is non-null, _time64 also stores the
	/// value there.
	/// </summary>
	internal static long cbv(long* _Time)
	{
		long num = _time64(_Time);
		return num;
	}

	internal static void cbx(GeometryPointListNode* f)
	{
		ccb((GeometryPointListNodeAllocator*)f, (GeometryPointListNodeBase*)f);
	}

	/// <summary>
	/// Same 8-byte pointer copy as cbg, for the reverse-direction status type.
	/// </summary>
	internal static void ccl(DataModelConversionNative.sSenToTortetraConfigurationStatus** _Obj, DataModelConversionNative.sSenToTortetraConfigurationStatus** f)
	{
		byte b = default(byte);
		DataModelConversionNative.sSenToTortetraConfigurationStatus** ptr2;
		DataModelConversionNative.sSenToTortetraConfigurationStatus** ptr;
		if (b != 0)
		{
			ptr2 = f;
			ptr = (DataModelConversionNative.sSenToTortetraConfigurationStatus**)_Obj;
			*(long*)ptr = *(long*)ptr2;
		}
		else
		{
			ptr = (DataModelConversionNative.sSenToTortetraConfigurationStatus**)_Obj;
			ptr2 = f;
			*(long*)ptr = *(long*)ptr2;
		}
	}

	internal static void ccs(DataModelConversionNative.sSenToTortetraConfigurationStatus** _Obj, DataModelConversionNative.sSenToTortetraConfigurationStatus** f)
	{
		byte b = default(byte);
		DataModelConversionNative.sSenToTortetraConfigurationStatus** ptr2;
		DataModelConversionNative.sSenToTortetraConfigurationStatus** ptr;
		if (b != 0)
		{
			ptr2 = f;
			ptr = (DataModelConversionNative.sSenToTortetraConfigurationStatus**)_Obj;
			*(long*)ptr = *(long*)ptr2;
		}
		else
		{
			ptr = (DataModelConversionNative.sSenToTortetraConfigurationStatus**)_Obj;
			ptr2 = f;
			*(long*)ptr = *(long*)ptr2;
		}
	}

	internal static long ccw(long* _Time)
	{
		long num = _time64(_Time);
		return num;
	}

	internal static long ccx(long* _Time)
	{
		long num = _time64(_Time);
		return num;
	}

	internal static void cda(CISenGeometryMaker* f)
	{
	}

	/// <summary>
	/// Openings and regions have no id of their own here, so the SenId of their owning Member2D is
	/// returned. Any other element, or null, gives -1.
	/// </summary>
	internal static int cdl(CSenGeometryMaker* f, SenBaseElement elem)
	{
		if (elem != null)
		{
			if (elem is SenStructuralSurfaceMemberOpening senStructuralSurfaceMemberOpening)
			{
				return ((SenBaseElement)senStructuralSurfaceMemberOpening.Member2D).SenId;
			}
			if (elem is SenStructuralSurfaceMemberRegion senStructuralSurfaceMemberRegion)
			{
				return ((SenBaseElement)senStructuralSurfaceMemberRegion.Member2D).SenId;
			}
		}
		return -1;
	}

	[SecuritySafeCritical]
	internal static TortetraDataServerDataReader cdy(TortetraDataServerDataReaderRoot* f)
	{
		// Rebuilds the GCHandle from the 64-bit slot and returns its target; the slot must have
		// been set by cec and not yet freed by ceb.
		return (TortetraDataServerDataReader)((GCHandle)new IntPtr(*(long*)f)).Target;
	}

	[SecuritySafeCritical]
	internal static TortetraDataServerDataReader cdz(TortetraDataServerDataReaderRoot* f)
	{
		return (TortetraDataServerDataReader)((GCHandle)new IntPtr(*(long*)f)).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static TortetraDataServerDataReaderRoot* cea(TortetraDataServerDataReaderRoot* f, TortetraDataServerDataReader t)
	{
		// Replaces the target of the existing handle rather than allocating a new one, so the slot
		// value stays the same.
		GCHandle handle = (GCHandle)new IntPtr(*(long*)f);
		handle.Target = t;
		return f;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ceb(TortetraDataServerDataReaderRoot* f)
	{
		((GCHandle)new IntPtr(*(long*)f)).Free();
		*(long*)f = 0L;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static TortetraDataServerDataReaderRoot* cec(TortetraDataServerDataReaderRoot* f)
	{
		*(long*)f = (long)(IntPtr)GCHandle.Alloc(null);
		return f;
	}

	[SecuritySafeCritical]
	internal static GeometryConverter ced(GeometryConverterRoot* f)
	{
		return (GeometryConverter)((GCHandle)new IntPtr(*(long*)f)).Target;
	}

	[SecuritySafeCritical]
	internal static GeometryConverter cee(GeometryConverterRoot* f)
	{
		return (GeometryConverter)((GCHandle)new IntPtr(*(long*)f)).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static GeometryConverterRoot* cef(GeometryConverterRoot* f, GeometryConverter t)
	{
		// Same target-replacement step as cea, for GeometryConverter.
		GCHandle handle = (GCHandle)new IntPtr(*(long*)f);
		handle.Target = t;
		return f;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ceg(GeometryConverterRoot* f)
	{
		((GCHandle)new IntPtr(*(long*)f)).Free();
		*(long*)f = 0L;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static GeometryConverterRoot* ceh(GeometryConverterRoot* f)
	{
		*(long*)f = (long)(IntPtr)GCHandle.Alloc(null);
		return f;
	}

	[SecuritySafeCritical]
	internal static GeometryPointDsIdentFixer cei(GeometryPointDsIdentFixerRoot* f)
	{
		return (GeometryPointDsIdentFixer)((GCHandle)new IntPtr(*(long*)f)).Target;
	}

	[SecuritySafeCritical]
	internal static GeometryPointDsIdentFixer cej(GeometryPointDsIdentFixerRoot* f)
	{
		return (GeometryPointDsIdentFixer)((GCHandle)new IntPtr(*(long*)f)).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static GeometryPointDsIdentFixerRoot* cek(GeometryPointDsIdentFixerRoot* f, GeometryPointDsIdentFixer t)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)f);
		handle.Target = t;
		return f;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void cel(GeometryPointDsIdentFixerRoot* f)
	{
		((GCHandle)new IntPtr(*(long*)f)).Free();
		*(long*)f = 0L;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static GeometryPointDsIdentFixerRoot* cem(GeometryPointDsIdentFixerRoot* f)
	{
		*(long*)f = (long)(IntPtr)GCHandle.Alloc(null);
		return f;
	}

	[SecuritySafeCritical]
	internal static GeometryTortetraToSen cen(GeometryTortetraToSenRoot* f)
	{
		return (GeometryTortetraToSen)((GCHandle)new IntPtr(*(long*)f)).Target;
	}

	[SecuritySafeCritical]
	internal static GeometryTortetraToSen ceo(GeometryTortetraToSenRoot* f)
	{
		return (GeometryTortetraToSen)((GCHandle)new IntPtr(*(long*)f)).Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static GeometryTortetraToSenRoot* cep(GeometryTortetraToSenRoot* f, GeometryTortetraToSen t)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)f);
		handle.Target = t;
		return f;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ceq(GeometryTortetraToSenRoot* f)
	{
		((GCHandle)new IntPtr(*(long*)f)).Free();
		*(long*)f = 0L;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static GeometryTortetraToSenRoot* cer(GeometryTortetraToSenRoot* f)
	{
		*(long*)f = (long)(IntPtr)GCHandle.Alloc(null);
		return f;
	}

	[SecuritySafeCritical]
	internal static GeometrySenToTortetra ces(GeometrySenToTortetraRoot* f)
	{
		return (GeometrySenToTortetra)((GCHandle)new IntPtr(*(long*)f)).Target;
	}

	[SecuritySafeCritical]
	internal static GeometrySenToTortetra cet(GeometrySenToTortetraRoot* f)
	{
		return (GeometrySenToTortetra)((GCHandle)new IntPtr(*(long*)f)).Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static GeometrySenToTortetraRoot* ceu(GeometrySenToTortetraRoot* f, GeometrySenToTortetra t)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(long*)f);
		handle.Target = t;
		return f;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void cev(GeometrySenToTortetraRoot* f)
	{
		((GCHandle)new IntPtr(*(long*)f)).Free();
		*(long*)f = 0L;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static GeometrySenToTortetraRoot* cew(GeometrySenToTortetraRoot* f)
	{
		*(long*)f = (long)(IntPtr)GCHandle.Alloc(null);
		return f;
	}

	/// <summary>
	/// The bool is marshalled as a single byte; the result comes straight from czs.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool cfa(int lDsID)
	{
		bool num = czs(lDsID);
		return num;
	}

	internal static void ciu(CISenPropertyHandler* f)
	{
	}

	internal static ValueType cjc(CSenPropertyHandler* f, ISenObject targetElem, PropertyInfo targetProperty, IEP_DsElement* pSourceElem, CEP_Properties* localProps)
	{
		// Looks up the Sen property GUID from the property's attribute and passes it, with the
		// declared property type, to cje.
		return cje(f, targetElem, SenPropertyUtils.GetSenPropertyAttributeGuid(targetProperty), targetProperty.PropertyType, pSourceElem, localProps);
	}

	internal static ValueType cjd(CSenPropertyHandler* f, ISenObject targetElem, ISenObjectPropertyConfiguration targetProperty, IEP_DsElement* pSourceElem, CEP_Properties* localProps)
	{
		// Configuration-driven variant of cjc; a configuration without a SenPropertyId cannot be
		// resolved, so it throws instead of calling cje.
		Guid? senPropertyId = targetProperty.SenPropertyId;
		if (!senPropertyId.HasValue)
		{
			throw new InvalidOperationException("Invalid SenPropertyId !");
		}
		Type propertyType = ((IObjectPropertyConfiguration)targetProperty).PropertyType;
		Guid value = senPropertyId.Value;
		return cje(f, targetElem, value, propertyType, pSourceElem, localProps);
	}

	internal static void cjh(CSenPropertyHandler* f, ISenObject target, PropertyInfo targetProperty, Dictionary<Type, Dictionary<int, ISenObject>> doneItems, IEP_DsElement* pSourceElem, IEP_DsHandler* pDS)
	{
		// Tries the mandatory geometry-reference attribute first, then the optional one; clb skips
		// properties lacking the attribute, and its results are ignored here.
		clb(target, targetProperty, doneItems, typeof(SenGeomReferenceAttribute), pSourceElem, pDS);
		clb(target, targetProperty, doneItems, typeof(SenGeomReferenceOptionalAttribute), pSourceElem, pDS);
	}

	internal static void cji(CSenPropertyHandler* f, ISenObject target, PropertyInfo targetProperty, Dictionary<Type, Dictionary<int, ISenObject>> doneItems, IEP_DsElement* pSourceElem, IEP_DsHandler* pDS)
	{
		clb(target, targetProperty, doneItems, typeof(SenReferenceAttribute), pSourceElem, pDS);
	}

	internal static void cjm(CSenPropertyHandler* f, SenBaseElement elem, PropertyInfo prop, IEP_DsElement* pDSElem)
	{
		SenBaseElement value = null;
		// Only properties carrying SenReferenceAttribute are followed; a null value is skipped, so
		// cjn always receives a referenced element.
		if (SenPropertyUtils.AreCustomAttributes(prop, typeof(SenReferenceAttribute)))
		{
			value = (SenBaseElement)prop.GetValue(elem);
			if (value != null)
			{
				cjn(f, elem, value, pDSElem);
			}
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool cjo(CSenPropertyHandler* f, SenBaseElement elem, SenBaseElement @ref)
	{
		// The check uses exact runtime types, so subclasses of subsoil, material or cross-section
		// still pass. Either argument null gives false.
		if (elem != null && @ref != null && @ref.GetType() != typeof(SenSubsoil) && @ref.GetType() != typeof(SenStructuralMaterial) && @ref.GetType() != typeof(SenStructuralCrossSection))
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool cjs(double* _Left, void* __unnamed001)
	{
		// Compares the raw 8 bytes with zero: +0.0 gives true, while -0.0 (sign bit set) and NaN
		// give false. The second argument is ignored.
		return *(long*)_Left == 0;
	}

	internal static void cko(LsSectionListNode* f)
	{
	}

	internal static void cks(DataModelConversionNative.CTortetraPropertisUtils* _Obj)
	{
	}

	internal static long ckw(long* _Time)
	{
		long num = _time64(_Time);
		return num;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool clb(ISenObject target, PropertyInfo targetProperty, Dictionary<Type, Dictionary<int, ISenObject>> doneItems, Type atributeType, IEP_DsElement* pSourceElem, IEP_DsHandler* pDS)
	{
		// Returns false, leaving the property untouched, when the attribute is absent or
		// GetCandidatesData reports no candidates (Item3 false).
		if (!SenPropertyUtils.AreCustomAttributes(targetProperty, atributeType))
		{
			return false;
		}
		ValueTuple<Dictionary<int, ISenObject>, Guid, bool> candidatesData = SenPropertyUtils.GetCandidatesData(targetProperty.PropertyType, doneItems);
		if (!candidatesData.Item3)
		{
			return false;
		}
		// ckx picks, from the candidate map (Item1), the objects matching class GUID Item2 for the
		// source element; SetTargetProperty's result is returned.
		IList<ISenObject> value = ckx(candidatesData.Item1, candidatesData.Item2, pSourceElem, pDS);
		return SenPropertyUtils.SetTargetProperty(value, target, targetProperty);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool clc(ISenObject target, SenObjectPropertyConfigurationData configurationData, Dictionary<Type, Dictionary<int, ISenObject>> doneItems, IEP_DsElement* pSourceElem, IEP_DsHandler* pDS)
	{
		// All inputs, including the configuration's TypeData and PropertyInfo, must be non-null;
		// otherwise the method returns false without side effects.
		if (pSourceElem != null && pDS != null && target != null && doneItems != null && configurationData != null && configurationData.TypeData != null && configurationData.PropertyInfo != null)
		{
			ISenObjectPropertyConfiguration propertyConfiguration = configurationData.PropertyConfiguration;
			// Only plain, geometry or optional geometry reference properties are resolved; other
			// configured properties fall through to false.
			if (propertyConfiguration != null && (propertyConfiguration.IsSenReference || propertyConfiguration.IsSenGeometryReference || propertyConfiguration.IsSenGeometryOptionalReference))
			{
				Dictionary<int, ISenObject> candidatesDataConfiguration = SenPropertyUtils.GetCandidatesDataConfiguration(configurationData.PropertyConfiguration, doneItems);
				if (candidatesDataConfiguration == null)
				{
					return false;
				}
				// Unlike clb, the class GUID comes from the configuration's TypeData, not from the
				// candidate lookup.
				Guid senClassGuid = configurationData.TypeData.SenClassGuid;
				IList<ISenObject> value = ckx(candidatesDataConfiguration, senClassGuid, pSourceElem, pDS);
				return SenPropertyUtils.SetTargetProperty(value, target, (PropertyInfo)configurationData.PropertyInfo);
			}
		}
		return false;
	}

	internal static long cle(long* _Time)
	{
		long num = _time64(_Time);
		return num;
	}

	internal static long clf(long* _Time)
	{
		long num = _time64(_Time);
		return num;
	}

	internal static void clm(BridgeListNode* f)
	{
	}

	internal static long cln(long* _Time)
	{
		long num = _time64(_Time);
		return num;
	}

	internal static long clp(long* _Time)
	{
		long num = _time64(_Time);
		return num;
	}

	internal static long cls(long* _Time)
	{
		long num = _time64(_Time);
		return num;
	}

	internal static int _AfxInitManaged()
	{
		return 0;
	}

	internal static void clz(_ATL_COM_MODULE70* f)
	{
	}

	internal static void cmc()
	{
		// Registers cmd to run when the managed module exits.
		_atexit_m((delegate*<void>)&cmd);
	}

	internal static AFX_MSGMAP* cmi(CDataModelConversionApp* f)
	{
		return cmj();
	}

	internal static void cmm(CDataModelConversionApp* f)
	{
		daq((CEP_RootApp*)f);
	}

	internal static uint cmq(CWinApp* f)
	{
		return 5000u;
	}

	internal static void* cmr(CWinApp* f)
	{
		return null;
	}

	internal static uint cms(CWinApp* f)
	{
		return 0u;
	}

	internal static void cnh(_ATL_MODULE70* f)
	{
	}

	internal static int cnq(CComModule* f, uint nResID, int bRegister, _ATL_REGMAP_ENTRY* pMapEntries)
	{
		// The resource id is cut to 16 bits before widening, so 0x10065 is passed as 0x65.
		return cnt((CAtlModule*)f, (ulong)(ushort)nResID, bRegister, pMapEntries);
	}

	internal static int cnq(CComModule* f, char* lpszRes, int bRegister, _ATL_REGMAP_ENTRY* pMapEntries)
	{
		return cnu((CAtlModule*)f, lpszRes, bRegister, pMapEntries);
	}

	internal static int cnv(CComModule* f, uint nResID, int bRegister, _ATL_REGMAP_ENTRY* pMapEntries)
	{
		// Both overloads ignore their arguments and return the same fixed failure HRESULT.
		return -2147467259;
	}

	internal static int cnv(CComModule* f, char* lpszRes, int bRegister, _ATL_REGMAP_ENTRY* pMapEntries)
	{
		return -2147467259;
	}

	internal static IEP_BaseDataProjectHeader* col(DataProjectHeaderPtr* f)
	{
		// An empty pointer raises a COM error through _com_issue_error, both before and after cov
		// runs, so a non-null interface is returned only when the slot holds one.
		if (*(long*)f == 0L)
		{
			_com_issue_error(-2147467261);
		}
		cov(f);
		if (*(long*)f == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (IEP_BaseDataProjectHeader*)*(long*)f;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool coo(CssNumericalPtr* f, void* A_0)
	{
		// Returns false only when cow returns true and the pointer is non-null; every other case
		// gives true. A_0 is unused.
		if (cow(f) && *(long*)f != 0L)
		{
			return false;
		}
		return true;
	}

	internal static IEP_CssNumerical* cop(CssNumericalPtr* f)
	{
		// Same checked access as col, with cow between the two null checks.
		if (*(long*)f == 0L)
		{
			_com_issue_error(-2147467261);
		}
		cow(f);
		if (*(long*)f == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return (IEP_CssNumerical*)*(long*)f;
	}

	internal static long cpd(long* _Time)
	{
		long num = _time64(_Time);
		return num;
	}

	internal static long cpi(long* _Time)
	{
		long num = _time64(_Time);
		return num;
	}

	internal static long cpk(long* _Time)
	{
		long num = _time64(_Time);
		return num;
	}

	internal static void cpl(DataModelConversionNative.sSurfaceActionDistributionModel* f)
	{
		cpm((sSurfaceActionModel*)f);
	}

	internal static string cpo(StdString* str)
	{
		// new string(char*) copies characters up to the first null character of the buffer
		// returned by dzd.
		return new string(dzd((StdStringValue*)str));
	}

	internal static LsSectionVector* cpt(LsSectionVector* f, LsSectionVector* _Right)
	{
		LsSectionVector* ptr;
		// The self-assignment check matters: axa runs on f before aww copies from _Right, so
		// clearing first would leave nothing to copy when both are the same vector.
		if (f == _Right)
		{
			ptr = f;
		}
		else
		{
			axa(f);
			aww(f, _Right);
			ptr = f;
		}
		return ptr;
	}

	internal static PostRawDllMain* cqc(PostRawDllMain* f)
	{
		// Calls RawDllMain with reason code 1 during construction; cqe makes the matching call
		// with reason code 0.
		RawDllMain(null, 1u, null);
		return f;
	}

	internal static void cqe()
	{
		RawDllMain(null, 0u, null);
	}

	internal static void cqf(Exception innerException, Exception nestedException)
	{
		// Raised when a second exception occurs while handling the first; both are kept on the
		// thrown exception.
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void cqg(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}

	internal static void cqg(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	internal static void cqh(EventHandler handler)
	{
		// Handlers added here run through ModuleUninitializer; crd uses this to register cri.
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		// Reasons 0 and 1 report unsafe; any other value of __scrt_native_dllmain_reason reports
		// safe.
		switch (__scrt_native_dllmain_reason)
		{
		case 0u:
		case 1u:
			return false;
		}
		return true;
	}

	[SecuritySafeCritical]
	internal static int cql(void* cookie)
	{
		GC.KeepAlive((object)int.MaxValue);
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	[SecuritySafeCritical]
	internal static bool cqo()
	{
		// True when cqm holds and atk is clear, or when cqn holds, atq is clear and native
		// start-up is still uninitialized.
		return (cqm() && !atk) || (cqn() && !atq && __scrt_current_native_startup_state == __scrt_native_startup_state.__scrt_uninitialized);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool cqp()
	{
		return ati;
	}

	internal static void cqr()
	{
		// Resets the gate that cri tests before running its shutdown body.
		atm = 0;
	}

	internal static void cqs()
	{
		// Clears the once-only flag that cri sets with Interlocked.Exchange, so its body can run
		// again.
		atd = 0;
	}

	internal static void cqt()
	{
		ato = false;
	}

	internal static void cqu()
	{
		atp = Progress.NotStarted;
	}

	internal static void cqv()
	{
		atf = Progress.NotStarted;
	}

	internal static void cqw()
	{
		atr = Progress.NotStarted;
	}

	internal static void cqx()
	{
		ath = Progress.NotStarted;
	}

	[SecuritySafeCritical]
	internal static void cqz(LanguageSupport* f)
	{
		// The failure message is passed to cro before the step that follows it runs.
		cro(f, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		cqq();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void crd(LanguageSupport* f)
	{
		cro(f, "The C++ module failed to load during registration for the unload events.\n");
		// Registers cri as the unload handler after passing the matching failure message to cro.
		cqh(cri);
	}

	[SecurityCritical]
	internal static void crf()
	{
		_app_exit_callback();
	}

	[SecurityCritical]
	internal static int crg(void* cookie)
	{
		// After the exit callback, the flags are cleared; native CRT teardown (_cexit) runs only
		// if atn was set, after which the native state is marked uninitialized and atn is cleared.
		_exit_callback();
		atk = false;
		if (atn)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.__scrt_uninitialized;
			atn = false;
		}
		atq = false;
		return 0;
	}

	[PrePrepareMethod]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void cri(object A_0, EventArgs A_1)
	{
		// Runs only when atm is non-zero, and only for the first caller: Exchange sets atd to 1
		// and returns its old value. The counter atl is decremented; crf always runs, but crh runs
		// only when the count reaches zero. For example, with atl at 2 the first unload leaves 1
		// and skips crh.
		if (atm != 0 && Interlocked.Exchange(ref atd, 1) == 0)
		{
			bool lastReference = Interlocked.Decrement(ref atl) == 0;
			crf();
			if (lastReference)
			{
				crh();
			}
		}
	}
}
