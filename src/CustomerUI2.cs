/*
 * Customer serving screen. Init rebuilds two lists: the player's sellable stock (weed plus any
 * edible with EQuantity above zero) and the customer's order rows, summing the sale price into
 * totalProfit. ProcessClick offers each clicked stock item to every order row. Once all rows
 * report Enough, SellItems takes the ordered goods and either pays totalProfit or records a theft.
 * The orders and totalProfit fields are rebuilt by InitOrderInfo and read by the later calls.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using dalreno;
using DarkTonic.MasterAudio;


	public class CustomerUI2 : CustomerUI {

		public GameObject listObject;
		public GameObject sellPack;
		public GameObject orderListObject;
		public GameObject orderPack;
		public Sprite weedImage;
		public ScrollRect scroll;

		List<OrderItem> orders;
		int totalProfit;




		public override void Init()
		{
			// Both lists are emptied first so rows from a previous customer don't remain.
			listObject.transform.DestroyChildren ();
			orderListObject.transform.DestroyChildren ();
			InitBakeInventory ();
			InitOrderInfo ();

			cam.GetComponent<Camera> ().enabled = true;
			cam.AttachTo(target);

			customersName.text = person.customersName;
			customersAge.text = person.customersAge.ToString ();
			customersSex.text = person.customersSex;
			customersCondition.text = person.customersCondition;
			customersSatisfaction.text = person.Satisfaction +"%";
			customersLoyalty.text = person.LoyaltyWord;
			dialogue.text = person.Dialogue();
			// totalProfit is read here, so InitOrderInfo must run before this line, as it does
			// above.
			amount.text = "$" + totalProfit;
			rejectButton.Init (person);
			waitButton.Init (person);
			// The scroll resets to its left end for each customer.
			scroll.horizontalNormalizedPosition = 0;
		}



		public void InitBakeInventory()
		{

			// A single row stands for all weed and is added only while the player has any.
			if (Game.Instance.Weed > 0) 
			{
				GameObject rowObject = (GameObject)GameObject.Instantiate(sellPack);
				rowObject.transform.parent = listObject.transform; 
				// After reparenting, rows are scaled to 0.9 and unrotated so they sit flat in the
				// list.
				rowObject.transform.localScale= Vector3.one * 0.9f;
				rowObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
				SellItem sE = rowObject.GetComponent<SellItem>();
				sE.Init(weedImage);
			}

			foreach (Bake b in Inventory.Instance.bakeI.edibles) {
			
				if(b.EQuantity > 0){
					GameObject rowObject = (GameObject)GameObject.Instantiate(sellPack);
					rowObject.transform.parent = listObject.transform; 
					rowObject.transform.localScale= Vector3.one * 0.9f;
					rowObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
					SellItem sE = rowObject.GetComponent<SellItem>();
					sE.Init(b);
				}
			}
		}

		public void InitOrderInfo()
		{
			orders = new List<OrderItem>();
			totalProfit = 0;

			if(person.ai.weedQuantity > 0)
			{
				GameObject rowObject = (GameObject)GameObject.Instantiate(orderPack);
				rowObject.transform.parent = orderListObject.transform; 
				rowObject.transform.localScale= Vector3.one * 0.9f;
				rowObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
				OrderItem oR = rowObject.GetComponent<OrderItem>();
				// A null edible marks the weed row.
				oR.Init(null, person.ai.weedQuantity);
				orders.Add(oR);
				// Weed earns the Brain's price for this person, not a per-unit amount.
				totalProfit += Brain.Instance.WeedPrice(person);
			}

			if(person.ai.edibles != null){
				for(int i = 0; i<person.ai.edibles.Length; i++)
				{
					GameObject rowObject = (GameObject)GameObject.Instantiate(orderPack);
					rowObject.transform.parent = orderListObject.transform; 
					rowObject.transform.localScale= Vector3.one * 0.9f;
					rowObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
					OrderItem oR = rowObject.GetComponent<OrderItem>();
				// edibleQuantity is indexed in step with edibles, so it must be at least as long.
				int quant = person.ai.edibleQuantity[i];
					oR.Init(person.ai.edibles[i], person.ai.edibleQuantity[i]);
					orders.Add(oR);
					// Example: 3 of an edible with bProfit 5 adds 15 to totalProfit.
					totalProfit += quant * person.ai.edibles[i].bProfit;
				}
			}
		}



		public override void ProcessClick(SellItem item)
		{

			bool inStock = false;
			bool enough = false;



			// Every order row is offered the item, so one click can fill several rows, and each
			// match updates the item by its returned count.
			foreach(OrderItem o in orders)
			{
				int q = o.InStock(item.Edible);
				if(q > 0)
				{
					item.UpdateInventory(q);
					inStock = true;
				}
			}
			if(inStock)
			{
				MasterAudio.PlaySound("ding");
				// The sale happens only when every row reports Enough; one short row blocks it.
				enough = true;
				foreach(OrderItem o in orders){
					if(!o.Enough){
						enough = false;
					}
				}
				if(enough){
					SellItems();
				}
			}
			else MasterAudio.PlaySound("wrong"); 
		}

		public override void SellItems()
		{
			// An already served customer only closes the screen, so a repeat call can't pay twice.
			if(!person.ai.served){
				// The ordered goods are passed as negative values to the Weed and EQuantity
				// setters in both the paid and the stolen case.
				Game.Instance.Weed = -person.ai.weedQuantity;

				foreach(OrderItem o in orders){
					if(o.Edible != null){
						o.Edible.EQuantity = -o.Quantity;
					}
				}
				if(person.Steal){
					person.Stolen();
				}else{
					Game.Instance.EarnCash(totalProfit);
					person.Sale();
					MasterAudio.PlaySound("sell");
				}

				Manager.Instance.UI.customerUI.UpdateSatisfaction();

				Manager.Instance.UI.HideCustomerUI();

				// All three missions advance whether the sale was paid or stolen.
				Manager.Instance.MC.SetProgress(Mission.Type.Serve, 1, string.Empty);
				Manager.Instance.MC.SetProgress(Mission.Type.Satisfaction, 1, string.Empty);
				Manager.Instance.MC.SetProgress(Mission.Type.Special, 1, person.customersName.Replace(" ",string.Empty));
			}else{
				Manager.Instance.UI.HideCustomerUI();
			}
		}


		public override void DisableUI()
		{
			listObject.transform.DestroyChildren ();
			orderListObject.transform.DestroyChildren ();
			base.DisableUI();
		}

	}
