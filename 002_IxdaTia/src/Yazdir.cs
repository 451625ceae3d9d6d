/*
 * Prints a customer receipt to the POS printer and kitchen slips to station printers, using
 * DevExpress reports. Adisyon loads the receipt lines through VT, merges repeated lines, subtracts
 * discounts and payments to get the balance, prints one of two layouts and then marks the receipt
 * as printed. Mutfak splits kitchen lines into normal and cancelled sets and passes each set to
 * MutfakYaz. MutfakYaz folds extras and notes into the product name, optionally merges quantities,
 * groups lines by printer and prints one slip per printer or per product. Each kitchen report's
 * EndPrint event runs MutfakIptal_EndPrint, which flags the records as printed.
 */
using DevExpress.XtraReports.UI;
using Lib;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;

namespace IxdaTia
{
	public class Yazdir
	{
		/// <summary>
		/// Shared by every method; con() is called again for each query rather than a connection
		/// being kept here.
		/// </summary>
		private static dbHelper db = new dbHelper();

		/// <summary>
		/// Prints the receipt for fisNo only when a POS printer name is configured; tezgah and the
		/// branch id go to the line query. The result is false on every path, including a
		/// successful print.
		/// </summary>
		public static bool Adisyon(int fisNo, bool tezgah)
		{
			if (Ayar.PosYazici != "")
			{
				List<AdisyonModel> adisyon = VT.AdisyonModelle(db.con(), fisNo, tezgah, Ayar.SubeId);
				// Running gross total: Miktar × Fiyat of every line, complimentary ones included,
				// before discounts.
				decimal adisyonToplam = 0;

				if (adisyon.Count > 0)
				{
					List<AdisyonModel> adisyonFinal = new List<AdisyonModel>();

					// With this setting on, lines that differ only in quantity merge. For example,
					// 1 × 5 and 2 × 5 of the same product become one line of 3 with Tutar 15.
					if (Ayar.AdisyondaMiktarGrupla)
					{
						var enSonAdisyonGrup = adisyon.GroupBy(u => new { u.UrunAdi, u.Fiyat, u.Ikram }).Select(ug => ug).ToList();
						decimal miktar = 0;

						foreach (var grup in enSonAdisyonGrup)
						{
							miktar = 0;
							int a = 0;
							foreach (var urunDetay in grup)
							{
								adisyonToplam += urunDetay.Miktar * urunDetay.Fiyat;

								a++;
								miktar += urunDetay.Miktar;

								// Only the last member of each group is added to the list,
								// carrying the summed quantity. The other members count toward the
								// total only.
								if (a == grup.Count())
								{
									AdisyonModel hazirlamaSonu = urunDetay;
									hazirlamaSonu.Miktar = miktar;
									hazirlamaSonu.Tutar = miktar * urunDetay.Fiyat;
									if (urunDetay.Ikram)
									{
										// Complimentary lines print at zero with a localized
										// prefix, but their value stays in adisyonToplam.
										hazirlamaSonu.Tutar = decimal.Zero;
										hazirlamaSonu.UrunAdi = "(" + Dil.Ikram + ") " + hazirlamaSonu.UrunAdi;
									}

									// A payment type id of 0 is shown as cash.
									if (urunDetay.OdemeTipiId == 0)
										hazirlamaSonu.OdemeSekli = Dil.Nakit.ToUpper();

									adisyonFinal.Add(hazirlamaSonu);
								}
							}
						}
					}
					else
					{
						// Quantity is part of the key here, so only lines with identical quantity
						// merge. Two lines of 1 × 5 become 2 × 5 = 10, while 1 × 5 and 2 × 5 stay
						// separate.
						var enSonAdisyonGrup =
							adisyon.GroupBy(u => new { u.UrunAdi, u.Fiyat, u.Miktar, u.Ikram }).Select(ug => ug).ToList();
						decimal miktar = 0;

						foreach (var grup in enSonAdisyonGrup)
						{
							miktar = 0;
							int a = 0;
							foreach (var urunDetay in grup)
							{
								adisyonToplam += urunDetay.Miktar * urunDetay.Fiyat;

								a++;
								miktar += urunDetay.Miktar;

								if (a == grup.Count())
								{
									AdisyonModel hazirlamaSonu = urunDetay;
									hazirlamaSonu.Miktar = miktar;
									hazirlamaSonu.Tutar = miktar * urunDetay.Fiyat;

									if (urunDetay.Ikram)
									{
										hazirlamaSonu.Tutar = decimal.Zero;
										hazirlamaSonu.UrunAdi = "(" + Dil.Ikram + ") " + hazirlamaSonu.UrunAdi;
									}

									if (urunDetay.OdemeTipiId == 0)
										hazirlamaSonu.OdemeSekli = Dil.Nakit.ToUpper();

									adisyonFinal.Add(hazirlamaSonu);
								}
							}
						}
					}

					// Two discount records are read, one for each flag value. Each is subtracted
					// only when present with a positive Tutar.
					frFisIskonto adisyonIskontoUrun = VT.FisIskontoBilgi(db.con(), fisNo, false, Ayar.SubeId);
					frFisIskonto adisyonIskontoTutar = VT.FisIskontoBilgi(db.con(), fisNo, true, Ayar.SubeId);
					decimal adisyonIskonto = decimal.Zero;

					if (adisyonIskontoUrun != null)
					{
						if (adisyonIskontoUrun.Tutar > decimal.Zero)
						{
							adisyonToplam -= adisyonIskontoUrun.Tutar;
							adisyonIskonto += adisyonIskontoUrun.Tutar;
						}
					}

					if (adisyonIskontoTutar != null)
					{
						if (adisyonIskontoTutar.Tutar > decimal.Zero)
						{
							adisyonToplam -= adisyonIskontoTutar.Tutar;
							adisyonIskonto += adisyonIskontoTutar.Tutar;
						}
					}

					List<frOdeme> odenen = VT.OdenenBilgi(db.con(), fisNo, Ayar.SubeId);
					// Example: total 100, discounts 10 and payments 60 give kalan 30. The value
					// goes negative when payments exceed the net total.
					decimal kalan = adisyonToplam - odenen.Sum(u => u.Tutar);

					foreach (AdisyonModel urun in adisyonFinal)
					{
						// The n2 format, with ",00" then removed, hides whole decimals under a
						// comma-decimal culture: 2 prints as "2" and 1.5 as "1,50". Under a
						// dot-decimal culture nothing is removed.
						urun.MiktarStr = urun.Miktar.ToString("n2").Replace(",00", "");
					}

					// Both layouts are built, but only the one chosen by SadeAdisyon is printed.
					// Only the simple layout also receives the discount total and the payment
					// list.
					rprAdisyon report = new rprAdisyon(odenen.Sum(u => u.Tutar), kalan);
					rprAdisyonSade report2 = new rprAdisyonSade(odenen.Sum(u => u.Tutar), kalan, adisyonIskonto, odenen);

					try
					{
						if (Ayar.SadeAdisyon)
						{
							report2.DataSource = adisyonFinal.ToList();

							using (ReportPrintTool tool = new ReportPrintTool(report2))
							{
								tool.PrinterSettings.PrinterName = Ayar.PosYazici;
								tool.Print();
							}
						}
						else
						{
							report.DataSource = adisyonFinal.ToList();

							using (ReportPrintTool tool = new ReportPrintTool(report))
							{
								tool.PrinterSettings.PrinterName = Ayar.PosYazici;
								tool.Print();
							}
						}

						// Runs only when printing did not throw; its result is not checked.
						bool guncellendi = VT.AdisyonYazdirildi(db.con(), fisNo);
					}
					catch (Exception ex)
					{
						// Any failure in printing or in the update is logged and ends in false.
						Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
						return false;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Prints non-cancelled lines first and cancelled ones second, each through MutfakYaz; an
		/// empty list does nothing. The result is false on every path.
		/// </summary>
		public static bool Mutfak(List<MutfakFisModel> mutfakFisler)
		{
			try
			{
				if (mutfakFisler.Count > 0)
				{
					var fisDetayAcilanlar = mutfakFisler.Where(u => !u.Iptal).ToList();

					if (fisDetayAcilanlar.Count > 0)
					{
						MutfakYaz(fisDetayAcilanlar, false);

						foreach (MutfakFisModel detay in fisDetayAcilanlar)
						{
							// Runs after MutfakYaz whether or not anything printed. Iptal is false
							// for every line here, so it is formatted as the text False in the
							// condition.
							VT.Exec(db.con(), string.Format("update frFis set Yazdirildi = 1 where Id = {0} and Yazdirildi = '{1}'", detay.FisId, detay.Iptal));
						}
					}

					var fisDetayIptal = mutfakFisler.Where(u => u.Iptal).ToList();

					if (fisDetayIptal.Count > 0)
					{
						// Cancelled lines get no update here; only the EndPrint handler attached
						// inside MutfakYaz flags them.
						MutfakYaz(fisDetayIptal, true);
					}
				}
				return false;
			}
			catch (Exception ex)
			{
				Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
				return false;
			}
		}

		/// <summary>
		/// Exact, case-sensitive comparison of the name with each printer installed on this
		/// machine.
		/// </summary>
		private static bool YaziciYukluMu(string yaziciAdi)
		{
			bool bulundu = false;
			foreach (string fPrinters in PrinterSettings.InstalledPrinters)
			{
				if (yaziciAdi == fPrinters)
				{
					bulundu = true;
					break;
				}
			}
			return bulundu;
		}

		/// <summary>
		/// Runs the same printed-flag update as Mutfak for every line in the captured list. That
		/// list is the whole input list given to MutfakYaz, not just the group that printed.
		/// </summary>
		private static void MutfakIptal_EndPrint(object sender2, EventArgs e2, List<MutfakFisModel> detaylar)
		{
			foreach (MutfakFisModel detay in detaylar)
			{
				VT.Exec(db.con(), string.Format("update frFis set Yazdirildi = 1 where Id = {0} and Yazdirildi = '{1}'", detay.FisId, detay.Iptal));
			}
		}

		/// <summary>
		/// Returns true when at least one report was printed; an unexpected exception is logged and
		/// gives false. Lines whose Iptal does not match the iptal flag are dropped.
		/// </summary>
		private static bool MutfakYaz(List<MutfakFisModel> fisDetay, bool iptal)
		{
			try
			{
				if (fisDetay.Count > 0)
				{
					List<MutfakFisModel> fisDetayFinal = new List<MutfakFisModel>();

					if (iptal)
					{
						var iptalDetaylar = fisDetay.Where(u => u.Iptal).ToList();

						if (iptalDetaylar.Count > 0)
						{
							foreach (var ixx in iptalDetaylar)
							{
								// A cancelled line keeps its name behind a localized cancel
								// prefix. Its extras are appended to Aciklama, one per line,
								// instead of to the name.
								ixx.UrunAdi = Dil.Iptal + " - " + ixx.UrunAdi;

								var ilaveler = Lib.VT.FisIlaveBilgi(db.con(), ixx.FisId).ToList();
								foreach (var ilave in ilaveler)
								{
									var fatura = VT.FisUrunBilgi(db.con(), ixx.FisId);
									var ilaveDetay = VT.FisIlaveleri(db.con(), fatura.Id);

									foreach (var ilave2 in ilaveDetay)
									{
										ixx.Aciklama += " " + ilave2.IlaveAdi + Environment.NewLine;
									}
								}
								fisDetayFinal.Add(ixx);
							}
						}
					}
					else
					{
						var fisDetayNormal = fisDetay.Where(u => !u.Iptal).ToList();

						if (fisDetayNormal.Count > 0)
						{
							foreach (var detay in fisDetayNormal)
							{
								// Extras are appended first and the note last, each on its own
								// line, e.g. "Tost\r\n (Kaşar)\r\nNote".
								var aciklama = detay.Aciklama;
								var ilaveler = VT.FisIlaveBilgi(db.con(), detay.FisId).ToList();

								foreach (var ilave in ilaveler)
								{
									var ilavem = VT.IlaveBilgi(db.con(), ilave.IlaveId);

									// All three branches append the same text in parentheses, so
									// Arti and Eksi do not change the output.
									if (ilavem.Arti)
									{
										detay.UrunAdi += "\r\n (" + ilavem.IlaveAdi + ")";
									}
									else if (ilavem.Eksi)
									{
										detay.UrunAdi += "\r\n (" + ilavem.IlaveAdi + ")";
									}
									else
									{
										detay.UrunAdi += "\r\n (" + ilavem.IlaveAdi + ")";
									}
								}

								if (aciklama != "")
								{
									detay.UrunAdi += "\r\n" + aciklama;
								}
							}

							// When this setting is false, lines with the same final name and note
							// merge into one line with summed quantity: Tost 1 and Tost 2 with the
							// same extras print as Tost 3. Extras are already in the name, so
							// lines with different extras stay separate.
							if (!Ayar.MutfakFisindeUrunGruplama)
							{
								var grupAdet = fisDetayNormal.GroupBy(u => new { u.UrunAdi, u.Aciklama }).Select(ug => ug).ToList();
								decimal miktar = 0;

								foreach (var grup in grupAdet)
								{
									miktar = 0;
									int a = 0;
									foreach (var urunDetay in grup)
									{
										a++;
										miktar += urunDetay.Miktar;

										if (a == grup.Count())
										{
											MutfakFisModel hazirlamaSonu = urunDetay;
											hazirlamaSonu.Miktar = miktar;
											fisDetayFinal.Add(hazirlamaSonu);
										}
									}
								}
							}
							else
							{
								// With the setting on, lines pass through without merging.
								fisDetayFinal = fisDetayNormal;
							}
						}
					}

					if (fisDetayFinal.Count > 0)
					{
						// One group per printer key; each group becomes one or more slips on that
						// printer.
						var yaziciGruplari = fisDetayFinal.GroupBy(u => new { u.Yazici }).Select(ug => ug).ToList();

						if (yaziciGruplari.Count > 0)
						{
							int yazici = 0; // sayı arttırılıyor

							// gruplar üzerinde dön
							foreach (var yaziciGrubu in yaziciGruplari)
							{
								if (yaziciGrubu.Count() > 0)
								{
									// The first line stands for the whole group. Its YaziciId and
									// Yazici choose the printer, and it is passed to the report
									// constructor.
									var detay = yaziciGrubu.FirstOrDefault();

									if (detay != null)
									{
										// A group is skipped when it has no printer id, its name
										// resolves to empty, or the printer is not installed here.
										// Only the last case warns the user.
										if (detay.YaziciId > 0)
										{
											// yazıcı seçilmiş
											string yaziciAdi = Reg.OkuYazici(detay.Yazici);

											if (yaziciAdi != "")
											{
												// yazıcı cihazları arasında bu yazıcı varmı
												bool yaziciVarmi = YaziciYukluMu(yaziciAdi);

												if (yaziciVarmi)
												{
													// bu bilgisayarda yazıcı var o zaman yazdırma işlemlerini yap
													foreach (MutfakFisModel yaziciUrun in yaziciGrubu)
													{
														yaziciUrun.MiktarStr = yaziciUrun.Miktar.ToString("n2").Replace(",00", "");
													}

													// Per-product mode prints one slip for each distinct
													// product name. A printer key exactly equal to BAR
													// still gets a single slip.
													if (Ayar.UrunBazliMutfakFisi && detay.Yazici != "BAR")
													{
														// ürün bazlı fiş: her ürün grubu için ayrı fiş yazdırılıyor
														var gruplar = yaziciGrubu.GroupBy(u => new { u.UrunAdi }).Select(ug => ug).ToList();

														foreach (var grup in gruplar)
														{
															if (Ayar.SadeMutfakFisi)
															{
																rprMutfakSade report = new rprMutfakSade(iptal, yaziciGrubu.FirstOrDefault());
																// The handler captures the full fisDetay list, so
																// each printed report runs the update again for all
																// lines.
																report.PrintingSystem.EndPrint += (object sender2, EventArgs e2) => MutfakIptal_EndPrint(sender2, e2, fisDetay);
																report.DataSource = grup;

																try
																{
																	using (ReportPrintTool tool = new ReportPrintTool(report))
																	{
																		tool.PrinterSettings.PrinterName = yaziciAdi;
																		tool.Print();

																		// A second copy is printed when enabled, except when
																		// the database name starts with the given prefix and
																		// the printer key contains BAR.
																		if (Ayar.CiftMutfakFisi)
																		{
																			bool ciftIptal = false;

																			if (db.con().Database.StartsWith("TELLENEX"))
																			{
																				if (detay.Yazici.Contains("BAR"))
																				{
																					ciftIptal = true;
																				}
																			}

																			if (!ciftIptal)
																			{
																				tool.Print();
																			}
																		}

																		// Counted once per report, even when a second copy
																		// was printed.
																		yazici++;     // bir şey yazıldı
																	}
																}
																catch (Exception ex)
																{
																	// The error is shown to the user and the loop moves
																	// on.
																	Msj.HataGoster(ex.Message.ToString());
																}
															}
															else
															{
																rprMutfak report = new rprMutfak(iptal, yaziciGrubu.FirstOrDefault());
																report.PrintingSystem.EndPrint += (object sender2, EventArgs e2) => MutfakIptal_EndPrint(sender2, e2, fisDetay);
																report.DataSource = grup;

																try
																{
																	using (ReportPrintTool tool = new ReportPrintTool(report))
																	{
																		tool.PrinterSettings.PrinterName = yaziciAdi;
																		tool.Print();

																		if (Ayar.CiftMutfakFisi)
																		{
																			bool ciftIptal = false;

																			if (db.con().Database.StartsWith("TELLENEX"))
																			{
																				if (detay.Yazici.Contains("BAR"))
																				{
																					ciftIptal = true;
																				}
																			}

																			if (!ciftIptal)
																			{
																				tool.Print();
																			}
																		}

																		yazici++;     // bir şey yazıldı
																	}
																}
																catch (Exception ex)
																{
																	Msj.HataGoster(ex.Message.ToString());
																}
															}
														}
													}
													else
													{
														// Single-slip mode: the whole printer group is the
														// data source of one report. The copy, counting and
														// error handling match the per-product path.
														if (Ayar.SadeMutfakFisi)
														{
															rprMutfakSade report = new rprMutfakSade(iptal, yaziciGrubu.FirstOrDefault());
															report.PrintingSystem.EndPrint += (object sender2, EventArgs e2) => MutfakIptal_EndPrint(sender2, e2, fisDetay);
															report.DataSource = yaziciGrubu;

															try
															{
																using (ReportPrintTool tool = new ReportPrintTool(report))
																{
																	tool.PrinterSettings.PrinterName = yaziciAdi;
																	tool.Print();

																	if (Ayar.CiftMutfakFisi)
																	{
																		bool ciftIptal = false;

																		if (db.con().Database.StartsWith("TELLENEX"))
																		{
																			if (detay.Yazici.Contains("BAR"))
																			{
																				ciftIptal = true;
																			}
																		}

																		if (!ciftIptal)
																		{
																			tool.Print();
																		}
																	}

																	yazici++;     // bir şey yazıldı	
																}
															}
															catch (Exception ex)
															{
																Msj.HataGoster(ex.Message.ToString());
															}
														}
														else
														{
															rprMutfak report = new rprMutfak(iptal, yaziciGrubu.FirstOrDefault());
															report.PrintingSystem.EndPrint += (object sender2, EventArgs e2) => MutfakIptal_EndPrint(sender2, e2, fisDetay);
															report.DataSource = yaziciGrubu;

															try
															{
																using (ReportPrintTool tool = new ReportPrintTool(report))
																{
																	tool.PrinterSettings.PrinterName = yaziciAdi;
																	tool.Print();

																	if (Ayar.CiftMutfakFisi)
																	{
																		bool ciftIptal = false;

																		if (db.con().Database.StartsWith("TELLENEX"))
																		{
																			if (detay.Yazici.Contains("BAR"))
																			{
																				ciftIptal = true;
																			}
																		}

																		if (!ciftIptal)
																		{
																			tool.Print();
																		}
																	}

																	yazici++;     // bir şey yazıldı
																}
															}
															catch (Exception ex)
															{
																Msj.HataGoster(ex.Message.ToString());
															}
														}
													}
												}
												else
												{
													Msj.UyariGoster(Dil.YaziciBulunamadi);
												}
											}
										}
									}
								}
							}
							return yazici > 0;
						}
					}
				}
				// Reached when the input is empty or no line survived filtering.
				return false;
			}
			catch (Exception ex)
			{
				Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, "");
				return false;
			}
		}
	}
}
