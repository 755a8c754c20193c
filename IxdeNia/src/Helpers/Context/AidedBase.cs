using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Windows;
using System.Windows.Media;
using IxdeNia.Services.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TS.Base;

namespace IxdeNia.Helpers.Context
{
    /// <summary>
    /// 嵌入式购买的公共辅助：宿主传入的端口、服务地址拼接、JSON 读取、窗口之间共享的状态
    /// </summary>
    internal static class AidedBase
    {
        #region 宿主传入的端口

        /// <summary>
        /// 日志，宿主通过 TSChinesePurchaseInitHelper.InitLogger 传入；未传入时为 null
        /// </summary>
        internal static ILogBase LogProt { get; set; }

        /// <summary>
        /// GA 上报，宿主通过 TSChinesePurchaseInitHelper.InitGABase 传入
        /// </summary>
        internal static IGABase GABasePort { get; set; }

        /// <summary>
        /// 注册终结点，宿主通过 TSChinesePurchaseInitHelper.InitRegisters 传入
        /// </summary>
        internal static IRegisters RegistersPort { get; set; }

        #endregion

        #region 服务地址

        /// <summary>
        /// 购买服务的基础地址（如 http://host:port/），宿主通过 TSResourceResetHelper.SetPurchaseServiceAddress 设置；
        /// 各服务的接口路径是相对它的路径
        /// </summary>
        internal static string ServiceBaseAddress { get; set; }

        /// <summary>
        /// 当前是否使用测试接口，与基础地址一起设置
        /// </summary>
        internal static bool ApiIsTest { get; set; }

        /// <summary>
        /// 产品的最小Pid，请求商品时作为 aid 发送；0 表示未设置
        /// </summary>
        internal static int ProductMinPid { get; set; }

        /// <summary>
        /// 商品接口地址拼接：基础地址 + 相对路径
        /// </summary>
        /// <param name="address">接口相对路径</param>
        internal static string GetHttpUrlStitch(string address)
        {
            // Without a base address the relative path is returned as is; the request then fails
            // and the services report an empty reply.
            if (string.IsNullOrEmpty(ServiceBaseAddress))
            {
                LogProt?.Info("购买服务基础地址未设置");
                return address;
            }
            return ServiceBaseAddress.TrimEnd('/') + "/" + address.TrimStart('/');
        }

        /// <summary>
        /// 购买公共接口（验证码、下单、订单详情）地址拼接，与商品接口共用基础地址
        /// </summary>
        /// <param name="address">接口相对路径</param>
        internal static string GetHttpUrlStitchCommon(string address)
        {
            return GetHttpUrlStitch(address);
        }

        /// <summary>
        /// 拼接请求参数：按字典顺序得到 "?k=v&amp;k2=v2"（已 URL 编码），空字典得到空字符串
        /// </summary>
        /// <param name="paramenter">参数</param>
        internal static string GetHttpPatamenter(Dictionary<string, string> paramenter)
        {
            if (paramenter == null || paramenter.Count == 0)
            {
                return string.Empty;
            }
            return "?" + string.Join("&", paramenter.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));
        }

        /// <summary>
        /// 订单详情返回为空（网络错误）时的状态码
        /// </summary>
        internal static string OrderDetailPay => "-1";

        #endregion

        #region 窗口之间共享的状态

        /// <summary>
        /// 套餐选中样式，由 StyleResource.json 的 ComboCheckedStye 设置，价格窗口打开时读取
        /// </summary>
        internal static bool ComboIsCheckedType { get; set; }

        /// <summary>
        /// 条款勾选框的初始状态，由 StyleResource.json 的 IsAcceptTerms 设置
        /// </summary>
        internal static bool AcceptTerms { get; set; }

        /// <summary>
        /// 最后一次购买的套餐 GA 信息（位置:推荐:续费:优惠码输入状态）
        /// </summary>
        internal static string HttpComboGA { get; set; } = "";

        /// <summary>
        /// 是否点击过获取验证码
        /// </summary>
        internal static bool IsClickVerifyCode { get; set; }

        private static string _oldDiscount = "";
        /// <summary>
        /// 上次提交的优惠码，重新打开价格窗口时填回
        /// </summary>
        internal static string OldDiscount
        {
            get { return _oldDiscount; }
            set { _oldDiscount = value?.Trim() ?? ""; }
        }

        private static string _oldPhone = "";
        /// <summary>
        /// 上次提交的手机号，重新打开价格窗口时填回
        /// </summary>
        internal static string OldPhone
        {
            get { return _oldPhone; }
            set { _oldPhone = value?.Trim() ?? ""; }
        }

        /// <summary>
        /// 最后一次下单的请求参数，刷新二维码时去掉验证码后重新发送
        /// </summary>
        internal static Dictionary<string, string> OldParamenter { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// 产品Pid改变后重置缓存的购买数据
        /// </summary>
        internal static void InitData()
        {
            OldParamenter = new Dictionary<string, string>();
            HttpComboGA = "";
            IsClickVerifyCode = false;
            LogProt?.Info("InitData ProductMinPid:" + ProductMinPid);
        }

        #endregion

        #region JSON

        /// <summary>
        /// 读取程序目录下的 JSON 文件；文件不存在或无法读取时返回 null
        /// </summary>
        /// <param name="fileName">相对程序目录的文件名</param>
        internal static T ReadJson<T>(string fileName) where T : class
        {
            try
            {
                var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
                if (!File.Exists(path))
                {
                    LogProt?.Info("ReadJson 文件不存在:" + path);
                    return null;
                }
                return JsonConvert.DeserializeObject<T>(File.ReadAllText(path, Encoding.UTF8));
            }
            catch (Exception ex)
            {
                LogProt?.Error("ReadJson:" + fileName, ex);
                return null;
            }
        }

        /// <summary>
        /// 读取 JSON 对象顶层某个键的值：字符串原样返回，数字、对象和数组返回其 JSON 文本，键不存在返回 null
        /// </summary>
        /// <param name="json">JSON 对象文本</param>
        /// <param name="key">键</param>
        internal static string ReadJsonObjectKey(string json, string key)
        {
            var token = JObject.Parse(json)[key];
            if (token == null)
            {
                return null;
            }
            return token.Type == JTokenType.String ? (string)token : token.ToString(Formatting.None);
        }

        #endregion

        #region 资源与颜色

        /// <summary>
        /// 替换应用程序资源中的某个键，使用 DynamicResource 的界面随之更新
        /// </summary>
        internal static void ResetResource(string key, object value)
        {
            try
            {
                Application.Current.Resources[key] = value;
            }
            catch (Exception ex)
            {
                LogProt?.Error("ResetResource:" + key, ex);
            }
        }

        /// <summary>
        /// "#RRGGBB" 或 "#AARRGGBB" 转为颜色
        /// </summary>
        internal static Color GetStrColor(string color)
        {
            return (Color)ColorConverter.ConvertFromString(color);
        }

        /// <summary>
        /// "#RRGGBB" 或 "#AARRGGBB" 转为纯色画刷
        /// </summary>
        internal static Brush GetColorBrush(string color)
        {
            return new SolidColorBrush(GetStrColor(color));
        }

        /// <summary>
        /// 给颜色加上透明度（20%不透明）
        /// </summary>
        internal static Color ColorAddTransparency(Color color)
        {
            return Color.FromArgb(0x33, color.R, color.G, color.B);
        }

        #endregion

        #region 计算机信息

        /// <summary>
        /// 描述本机：系统、处理器、内存、运行时和机器名，每项一行；取不到的项跳过
        /// </summary>
        internal static string ComputerInformation()
        {
            var info = new StringBuilder();
            info.AppendLine("OS: " + Environment.OSVersion + (Environment.Is64BitOperatingSystem ? " 64-bit" : " 32-bit"));
            info.AppendLine("CLR: " + Environment.Version);
            info.AppendLine("Processors: " + Environment.ProcessorCount);
            info.AppendLine("Machine: " + Environment.MachineName);
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT Caption, TotalVisibleMemorySize FROM Win32_OperatingSystem"))
                {
                    foreach (var os in searcher.Get())
                    {
                        info.AppendLine("Caption: " + os["Caption"]);
                        info.AppendLine("Memory(KB): " + os["TotalVisibleMemorySize"]);
                    }
                }
            }
            catch (Exception ex)
            {
                LogProt?.Info("ComputerInformation WMI:" + ex.Message);
            }
            return info.ToString();
        }

        #endregion
    }
}
