/*
 * Builds the IllustrationNumber XML element for a policy. The element holds a channel label, then
 * the soft version, the policy id and the local time. GenerateXml reads the current agent from the
 * HTTP request items and asks the mediator for the policy's product code. It then hands the role
 * name and product code to GetChannel, which looks them up in a two-level table keyed by role,
 * then by product code. That table is built once per instance and is only read afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Linq;

using FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators.Interfaces;
using FendeVan.Core.Infrastructure.Helpers;
using FendeVan.Core.Models;
using FendeVan.Core.Workflows.Agents.Common;
using FendeVan.Core.Workflows.Policies.Queries;
using FendeVan.Core.Workflows.Roles.Common;
using ShortBus;

namespace FendeVan.Core.Engines.Illustration.Responses.Helpers.Generators
{
    public class IllustrationNumberXmlGenerator : IIllustrationNumberXmlGenerator
    {
        private readonly IMediator _mediator;
        private readonly IVersionHelper _versionHelper;

        /// <summary>
        /// Maps a role name to a product-code-to-channel table. Some roles list specific product
        /// codes, because their label depends on the product. The other roles hold a single entry
        /// under the empty-string key, which GetChannel uses as the fallback for any product code.
        /// A role name missing here yields an empty channel.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string>> _roleChannelProductDictionary = new Dictionary<string, Dictionary<string, string>>
        {
            {
                "HO All",
                new Dictionary<string, string>
                {
                    {"3FD46E3B-0839-4906-BC46-064E697A18BC", "WS/HO" },
                    {"89C12719-5145-4582-A36B-8EF3263E4822", "CSF/HO"}
                }
            },
            {
                "HO CSF",
                new Dictionary<string, string>
                {
                    {"", "CSF/HO"}
                }
            },
            {
                "HO 3rd Party",
                new Dictionary<string, string>
                {
                    {"", "WS/HO"}
                }
            },
            {
                "HO Special Quotes",
                new Dictionary<string, string>
                {
                    {"3FD46E3B-0839-4906-BC46-064E697A18BC", "WS/HO" },
                    {"89C12719-5145-4582-A36B-8EF3263E4822", "CSF/HO"}
                }
            },
            {
                "HO Admin",
                new Dictionary<string, string>
                {
                    {"3FD46E3B-0839-4906-BC46-064E697A18BC", "WS/HO" },
                    {"89C12719-5145-4582-A36B-8EF3263E4822", "CSF/HO"}
                }
            },
            {
                "CSF Advisor",
                new Dictionary<string, string>
                {
                    {"", "CSF"}
                }
            },
            {
                "3rd Party Advisor",
                new Dictionary<string, string>
                {
                    {"", "WS"}
                }
            },
            {
                "IG Advisor",
                new Dictionary<string, string>
                {
                    {"", "IG"}
                }
            },
            {
                "IG Manager",
                new Dictionary<string, string>
                {
                    {"", "IG"}
                }
            },
            {
                "Web Guest CSF",
                new Dictionary<string, string>
                {
                    {"", "CSF"}
                }
            },
            {
                "Web Guest 3rd Party",
                new Dictionary<string, string>
                {
                    {"", "WS"}
                }
            },
            {
                "Web Guest IG",
                new Dictionary<string, string>
                {
                    {"", "IG"}
                }
            },
            {
                "Web CSF no sign in button",
                new Dictionary<string, string>
                {
                    {"", "CSF"}
                }
            }, 
            {
                "Web 3rdParty no sign in button",
                new Dictionary<string, string>
                {
                    {"", "WS"}
                }
            },
            {
                "Web IG no sign in button",
                new Dictionary<string, string>
                {
                    {"", "IG"}
                }
            },
            {
                "Standalone Guest CSF",
                new Dictionary<string, string>
                {
                    {"", "CSF"}
                }
            },
            {
                "Standalone Guest 3rd Party",
                new Dictionary<string, string>
                {
                    {"", "WS"}
                }
            },
            {
                "Standalone Guest IG",
                new Dictionary<string, string>
                {
                    {"", "IG"}
                }
            }

        };

        public IllustrationNumberXmlGenerator(IMediator mediator, IVersionHelper versionHelper)
        {
            _mediator = mediator;
            _versionHelper = versionHelper;
        }

        public XElement GenerateXml(int policyId, Models.DatabaseContexts.IFendeVanDbContext dbContext = null)
        {
            // Starts empty so that an agent with no roles still has a lookup key; no row uses that
            // key, so GetChannel returns an empty channel.
            var roleName = "";
            // The agent is read from the "CurrentAgent" item of the current request. Only the
            // first role is used, so the order of the agent's roles decides the channel.
            var agent = (AgentInformation)HttpContext.Current.Items["CurrentAgent"];
            var role = agent.Roles.FirstOrDefault();
            if (role != null)
                roleName = role.Name;

            // If the policy query reports an exception, the product code stays empty. That matches
            // only a role's empty-string fallback entry, so roles that list specific product codes
            // get an empty channel.
            var productCode = "";
            Response<PolicyQueryResponse> policyResult = _mediator.Request<PolicyQueryResponse>(new PolicyQuery { PolicyId = policyId });
            if (!policyResult.HasException())
            {
                productCode = policyResult.Data.PolicyProductCode;
            }


            // Example: for role "HO All" with the second product code listed under it, the channel
            // is "CSF/HO". For "IG Advisor", any product code falls through to the fallback entry
            // and gives "IG".
            var channel = GetChannel(productCode, roleName);

            var version = _versionHelper.GetSoftVersion();

            // Example: channel "CSF", soft version "3.1" and policy 42 at 14:05:09 local time give
            // "CSF 3.1.42-140509". An empty channel leaves a leading space. HHmmss is 24-hour, so
            // two numbers made for the same policy in the same second are identical.
            return new XElement("IllustrationNumber", string.Format("{0} {1}.{2}-{3}", channel, version, policyId, System.DateTime.Now.ToString("HHmmss")));
        }

        /// <summary>
        /// Resolves the label in two steps: the role picks a row, then the exact product code is
        /// tried before the empty-string fallback. Both dictionaries use the default case-sensitive
        /// comparer, so a product code that differs only in letter case misses its entry.
        /// </summary>
        private string GetChannel(string productCode, string roleName)
        {
            var code = string.Empty;
            Dictionary<string, string> channelProductDictionary;
            _roleChannelProductDictionary.TryGetValue(roleName, out channelProductDictionary);
            // An unknown role has no row, so the channel is empty whatever the product code.
            if (channelProductDictionary == null)
            {
                return code;
            }
            
            if (channelProductDictionary.ContainsKey(productCode))
            {
                channelProductDictionary.TryGetValue(productCode, out code);
            }
            else if (channelProductDictionary.ContainsKey(""))
            {
                channelProductDictionary.TryGetValue("", out code);
            }
            return code;
        }
    }
}
