/*
 * Loads the product combos from the server when GetInstance builds an instance. The constructor
 * runs the request synchronously and stores the deserialized list in _getCombos. The request sends
 * AidedBase.ProductMinPid as "aid" and a fixed deviceType of "1". It retries once on an empty
 * reply and parses the body as a JSON array of Combo objects. An empty reply or any exception
 * leaves the list empty, so callers get no combos instead of an error.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using IxdeNia.Helpers.Context;
using IxdeNia.Models;

namespace IxdeNia.Services
{
    public class ProductComboServer
    {
        /// <summary>
        /// 服务器地址
        /// </summary>
        private readonly string address;
        /// <summary>
        /// 服务器参数
        /// </summary>
        private Dictionary<string, string> _paramenter;
        /// <summary>
        /// 从服务器获取来的商品
        /// </summary>
        public List<Combo> _getCombos { get; set; }

        /// <summary>
        /// 从服务器
        /// </summary>
        private ProductComboServer()
        {
            address = "PuVLlgTxrgxHmDXW";
            _paramenter = new Dictionary<string, string>();
            _getCombos = new List<Combo>();
            InitServer();
        }

        /// <summary>
        /// 从服务器
        /// </summary>
        public static ProductComboServer GetInstance()
        {
            return new ProductComboServer();
        }

        private void InitServer()
        {
            // Reset here so an empty reply or an exception leaves an empty list, never null.
            _getCombos = new List<Combo>();

            try
            {
                if (AidedBase.LogProt != null)
                {
                    AidedBase.LogProt.Info("PuVLlgTxrgxHmDXW");
                }

                var aid = AidedBase.ProductMinPid;
                // A zero id is only logged, and the request is still sent with "0".
                if (aid == 0)
                {
                    AidedBase.LogProt?.Info(string.Format("ProductMinPid is {0}", aid));
                }

                var httpHelperBase = new HttpHelperBase();
                // The dictionary is new from the constructor, and InitServer runs once per
                // instance, so these keys are never duplicated.
                _paramenter.Add("aid", aid.ToString());

                _paramenter.Add("deviceType", "1");
                var url = AidedBase.GetHttpUrlStitch(this.address);
                var httpPatamenter = AidedBase.GetHttpPatamenter(_paramenter);
                var productGetingText = httpHelperBase.GetProduct(url, httpPatamenter);
                // One retry with the same URL and parameters. If it is empty again, the list stays
                // empty.
                if (string.IsNullOrEmpty(productGetingText))
                {
                    productGetingText = httpHelperBase.GetProduct(url, httpPatamenter);
                }

                if (!string.IsNullOrEmpty(productGetingText))

                    _getCombos = JsonConvert.DeserializeObject<List<Combo>>(productGetingText) ?? new List<Combo>();
                // A reply of the JSON literal null leaves the list empty.
                if (_getCombos.Count > 1)
                {
                    AidedBase.LogProt?.Info("PuVLlgTxrgxHmDXW");
                }
            }
            catch (Exception exception)
            {
                // Malformed JSON also lands here, after the list was reset above.
                AidedBase.LogProt?.Error("ProductComboServer exception", exception);
            }
        }
    }
}
