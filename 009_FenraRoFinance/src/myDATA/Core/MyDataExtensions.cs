/*
 * Static extension methods that prepare a myDATA book invoice, plus one that merges RequestedDoc
 * results. Each invoice method changes the passed AadeBookInvoiceType in place and returns that
 * same instance, so the calls can be chained. CalculateSummary builds a new invoiceSummary from
 * the detail rows and taxesTotals as they stand when it runs. Anything run afterwards that changes
 * row amounts, such as FixNegativeDetails, leaves that summary stale. RemoveClassifications clears
 * the summary's classification arrays, so running CalculateSummary after it would rebuild them
 * from the rows.
 */
using MyData.Core.AadeModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.Finance.myDATA.Core
{
    /// <summary>
    /// Provides invoice-level helpers for safely transforming and preparing
    /// AadeBookInvoiceType documents before XML serialization for myDATA transmission.
    /// </summary>
    /// <remarks>
    /// Example uses:
    /// - Normalizing country codes (e.g. EL → GR)
    /// - Clearing malformed nullable fields that must not be serialized as explicit nulls
    /// - Ensuring internal consistency between detail rows and invoice-level summaries
    /// </remarks>
    public static class MyDataExtensions
    {
        /// <summary>
        /// Replaces any existing invoiceSummary with one computed from invoiceDetails and
        /// taxesTotals. invoiceDetails must be non-null, because the LINQ calls on it throw on a
        /// null source. Classification totals are grouped by (category, type), net and VAT are
        /// plain sums, and gross is net plus VAT, adjusted by each tax bucket according to its sign
        /// flag.
        /// </summary>
        public static AadeBookInvoiceType CalculateSummary(this AadeBookInvoiceType invoice)
        {
            // Accumulators found by linear search on the (classificationCategory,
            // classificationType) pair; a null category or type matches another null, so those
            // entries group together.
            List<IncomeClassificationType> incomeClassificationRows = [];
            List<ExpensesClassificationType> expensesClassificationRows = [];

            // ---------------------------------------
            // Aggregate incomeClassification
            // ---------------------------------------
            foreach (var row in invoice.invoiceDetails
                .Where(x => x.incomeClassificationSpecified)
                .ToList())
            {
                foreach (var ic in row.incomeClassification)
                {
                    // Merges equal pairs across rows. For example, row 1 has category A/type X for
                    // 100 and row 2 has A/X for 50 plus A/Y for 10. The result is two entries: A/X
                    // 150 and A/Y 10.
                    if (!incomeClassificationRows.Any(x =>
                            x.classificationCategory == ic.classificationCategory &&
                            x.classificationType == ic.classificationType))
                    {
                        // A new object is added rather than the row's own entry, so the += below
                        // changes only the summary copy and never the detail row's amount.
                        incomeClassificationRows.Add(new IncomeClassificationType
                        {
                            classificationCategory = ic.classificationCategory,
                            classificationType = ic.classificationType,
                            amount = ic.amount
                        });
                    }
                    else
                    {
                        // Single cannot find two matches, because an entry is added only when Any
                        // found none, so each pair appears at most once.
                        incomeClassificationRows.Single(x =>
                            x.classificationCategory == ic.classificationCategory &&
                            x.classificationType == ic.classificationType).amount += ic.amount;
                    }
                }
            }

            // ---------------------------------------
            // Aggregate expensesClassification
            // ---------------------------------------
            foreach (var row in invoice.invoiceDetails
                .Where(x => x.expensesClassificationSpecified)
                .ToList())
            {
                // Same grouping as the income block, applied to expense classifications, with its
                // own accumulator.
                foreach (var ec in row.expensesClassification)
                {
                    if (!expensesClassificationRows.Any(x =>
                            x.classificationCategory == ec.classificationCategory &&
                            x.classificationType == ec.classificationType))
                    {
                        // A copy is made here for the same reason as in the income block: later +=
                        // must not reach the detail row.
                        expensesClassificationRows.Add(new ExpensesClassificationType
                        {
                            classificationCategory = ec.classificationCategory,
                            classificationType = ec.classificationType,
                            amount = ec.amount
                        });
                    }
                    else
                    {
                        expensesClassificationRows.Single(x =>
                            x.classificationCategory == ec.classificationCategory &&
                            x.classificationType == ec.classificationType).amount += ec.amount;
                    }
                }
            }


            //Calculate NetValue & VatValue
            var totalOfRowsNetValues = invoice.invoiceDetails.Sum(x => x.netValue);
            // Net and VAT totals come straight from the rows, whatever the classification or tax
            // flags say.
            var totalOfRowsVatAmount = invoice.invoiceDetails.Sum(x => x.vatAmount);

            // Tax type maps to a sign flag, which maps to an accumulated amount. true means the
            // amount is added to gross value and false means it is subtracted. Both the row taxes
            // and the taxesTotals entries feed this map.
            var taxTotals = new Dictionary<
                TaxTotalsType.TaxTypeEnum,
                Dictionary<bool, decimal>
            >();

            // ---------------------------------------
            // Aggregate taxes from invoiceDetails
            // ---------------------------------------
            foreach (var row in invoice.invoiceDetails
                .Where(x =>
                    x.deductionsAmountSpecified ||
                    x.withheldAmountSpecified ||
                    x.feesAmountSpecified ||
                    x.stampDutyAmountSpecified ||
                    x.otherTaxesAmountSpecified)
                .ToList())
            {
                // A row counts toward at most one tax type. A deduction wins first, then withheld,
                // fees, stamp duty and other taxes in that order, so a row carrying both withheld
                // and fees amounts contributes only the withheld one.
                TaxTotalsType.TaxTypeEnum? taxType = null;
                // Defaults to subtracting from gross; it changes only when a tax lookup says
                // otherwise.
                var isPositive = false;

                if (row.deductionsAmountSpecified)
                {
                    // Deductions need no lookup and keep isPositive false, so they always lower
                    // gross value.
                    taxType = TaxTotalsType.TaxTypeEnum.deduction;
                }
                else
                {
                    Tax t = null;

                    // A tax counts only when both its amount and its percent category are present.
                    // With an amount but no category, the chain falls through to the next tax
                    // kind, and if none matches, t stays null and the row adds nothing.
                    if (row.withheldAmountSpecified && row.withheldPercentCategorySpecified)
                    {
                        t = Tax.GetByTypeAndCode(
                                TaxTotalsType.TaxTypeEnum.withheld,
                                row.withheldPercentCategory.Value);
                    }
                    else if (row.feesAmountSpecified && row.feesPercentCategorySpecified)
                    {
                        t = Tax.GetByTypeAndCode(
                                TaxTotalsType.TaxTypeEnum.fees,
                                row.feesPercentCategory.Value);
                    }
                    else if (row.stampDutyAmountSpecified && row.stampDutyPercentCategorySpecified)
                    {
                        t = Tax.GetByTypeAndCode(
                                TaxTotalsType.TaxTypeEnum.stampDuty,
                                row.stampDutyPercentCategory.Value);
                    }
                    else if (row.otherTaxesAmountSpecified && row.otherTaxesPercentCategorySpecified)
                    {
                        t = Tax.GetByTypeAndCode(
                                TaxTotalsType.TaxTypeEnum.otherTaxesFees,
                                row.otherTaxesPercentCategory.Value);
                    }

                    if (t is not null)
                    {
                        // The bucket comes from the looked-up tax's own TaxType, not from the
                        // branch that found it. A missing PossitiveOnGrossValue is treated as
                        // false (subtract).
                        taxType = t.TaxType;
                        isPositive = t.PossitiveOnGrossValue ?? false;
                    }
                }

                // Rows whose tax could not be resolved are skipped entirely.
                if (taxType is not null)
                {
                    // Nested entries are created on first use, so the += below always has a key to
                    // add to.
                    if (!taxTotals.ContainsKey(taxType.Value))
                        taxTotals.Add(taxType.Value, []);

                    if (!taxTotals[taxType.Value].ContainsKey(isPositive))
                        taxTotals[taxType.Value].Add(isPositive, 0);

                    // The row's amount for the tax type it counts toward
                    taxTotals[taxType.Value][isPositive] += taxType.Value switch
                    {
                        TaxTotalsType.TaxTypeEnum.deduction => Convert.ToDecimal(row.deductionsAmount),
                        TaxTotalsType.TaxTypeEnum.withheld => Convert.ToDecimal(row.withheldAmount),
                        TaxTotalsType.TaxTypeEnum.fees => Convert.ToDecimal(row.feesAmount),
                        TaxTotalsType.TaxTypeEnum.stampDuty => Convert.ToDecimal(row.stampDutyAmount),
                        _ => Convert.ToDecimal(row.otherTaxesAmount)
                    };
                }
           }

            // ---------------------------------------
            // Aggregate ACTUAL taxesTotals[] entries
            // ---------------------------------------
            if (invoice.taxesTotalsSpecified && invoice.taxesTotals.Length > 0)
            {
                // Invoice-level tax entries are added on top of whatever the rows already put into
                // the same type and sign bucket.
                foreach (var tax in invoice.taxesTotals)
                {
                    var taxType = tax.taxType;
                    bool isPositive = false;

                    if (tax.taxCategorySpecified)
                    {
                        // The category is turned into text and parsed as an unsigned code. If
                        // parsing fails, parsedCode is 0 and that value is what gets looked up.
                        uint.TryParse(tax.taxCategory.ToString(), out uint parsedCode);

                        var resolved =
                            Tax.GetByTypeAndCode(tax.taxType, parsedCode);

                        // When the lookup fails or has no flag, isPositive stays false and the
                        // amount is subtracted from gross.
                        if (resolved is not null)
                            isPositive = resolved.PossitiveOnGrossValue ?? false;
                    }

                    if (!taxTotals.ContainsKey(taxType))
                        taxTotals.Add(taxType, []);

                    if (!taxTotals[taxType].ContainsKey(isPositive))
                        taxTotals[taxType].Add(isPositive, 0);


                    // taxAmount is added as given, with no conversion or sign change.
                    taxTotals[taxType][isPositive] += tax.taxAmount;
                }
            }

            // ---------------------------------------
            // Compute summary totals
            // ---------------------------------------
            var totalWithheld = taxTotals.ContainsKey(TaxTotalsType.TaxTypeEnum.withheld)
                ? taxTotals[TaxTotalsType.TaxTypeEnum.withheld].Values.Sum()
                : 0;

            // Each summary total adds both sign buckets of its type, so it reports the overall
            // amount for that type. The sign matters only for the gross value below.
            var totalFees = taxTotals.ContainsKey(TaxTotalsType.TaxTypeEnum.fees)
                ? taxTotals[TaxTotalsType.TaxTypeEnum.fees].Values.Sum()
                : 0;

            var totalStampDuty = taxTotals.ContainsKey(TaxTotalsType.TaxTypeEnum.stampDuty)
                ? taxTotals[TaxTotalsType.TaxTypeEnum.stampDuty].Values.Sum()
                : 0;

            var totalOtherTaxes = taxTotals.ContainsKey(TaxTotalsType.TaxTypeEnum.otherTaxesFees)
                ? taxTotals[TaxTotalsType.TaxTypeEnum.otherTaxesFees].Values.Sum()
                : 0;

            // Types with no bucket report 0 rather than being left unset.
            var totalDeductions = taxTotals.ContainsKey(TaxTotalsType.TaxTypeEnum.deduction)
                ? taxTotals[TaxTotalsType.TaxTypeEnum.deduction].Values.Sum()
                : 0;

            // ---------------------------------------
            // Write final summary
            // ---------------------------------------
            invoice.invoiceSummary = new InvoiceSummaryType
            {
                totalNetValue = totalOfRowsNetValues,
                totalVatAmount = totalOfRowsVatAmount,
                totalWithheldAmount = totalWithheld,
                totalFeesAmount = totalFees,
                totalStampDutyAmount = totalStampDuty,
                totalOtherTaxesAmount = totalOtherTaxes,
                totalDeductionsAmount = totalDeductions,
                incomeClassification = incomeClassificationRows.ToArray(),
                expensesClassification = expensesClassificationRows.ToArray()
            };

            // Worked example: net 100 and VAT 24, with withheld 20 flagged false and stamp duty
            // 2.4 flagged true, gives 100 + 24 - 20 + 2.4 = 106.4.
            var totalGrossValue = totalOfRowsNetValues + totalOfRowsVatAmount;
            foreach (var item in taxTotals.Values)
            {
                foreach (var positive in item.Keys)
                {
                    if (positive)
                        totalGrossValue += item[positive];
                    else
                        totalGrossValue -= item[positive];
                }
            }

            // Set after the object initializer because the gross value is only known once the
            // buckets have been walked.
            invoice.invoiceSummary.totalGrossValue = totalGrossValue;

            return invoice;
        }

        /// <summary>
        /// Removes all income/expense classification blocks from issued rows and summary.
        /// Ensures sectors do not inadvertently include classifications (Sector 5: Retail/POS, etc.).
        /// </summary>
        public static AadeBookInvoiceType RemoveClassifications(this AadeBookInvoiceType invoice)
        {
            // A null invoice passes through as null, so a chain calling this next must expect it.
            if (invoice == null)
                return null;

            if (invoice.invoiceDetails != null && invoice.invoiceDetails.Length > 0)
            {
                foreach (var row in invoice.invoiceDetails)
                {
                    // Only rows whose Specified flag is set are touched; other rows keep their
                    // arrays as they are.
                    if (row.incomeClassificationSpecified)
                        row.incomeClassification = null;

                    if (row.expensesClassificationSpecified)
                        row.expensesClassification = null;
                }
            }

            // Only the summary's classification arrays are cleared. Its amounts, including net,
            // VAT and gross, are left as they were.
            if (invoice.invoiceSummary != null)
            {
                invoice.invoiceSummary.incomeClassification = null;
                invoice.invoiceSummary.expensesClassification = null;
            }

            return invoice;
        }

        /// <summary>
        /// Normalizes Greek country codes:
        /// myData expects ISO-3166-1 alpha-2, where Greece = "GR".
        /// Older or corrupted data may contain "EL".
        /// </summary>
        public static AadeBookInvoiceType FixGreekCountryCode(this AadeBookInvoiceType invoice)
        {
            // Only the exact value "EL" is replaced, so "el" or " EL" stay unchanged. The issuer
            // and counterpart objects are dereferenced when their Specified flag is set, and there
            // is no null check on the invoice itself.
            if (invoice.issuerSpecified && !string.IsNullOrEmpty(invoice.issuer.country) && invoice.issuer.country == "EL")
            {
                invoice.issuer.country = "GR";
            }
            if (invoice.counterpartSpecified && !string.IsNullOrEmpty(invoice.counterpart.country) && invoice.counterpart.country == "EL")
            {
                invoice.counterpart.country = "GR";
            }

            return invoice;
        }

        /// <summary>
        /// Fix underlying value for taxes/deductions in taxesTotals
        /// </summary>
        /// <param name="invoice"></param>
        /// <returns></returns>
        public static AadeBookInvoiceType FixTaxUnderlyingValue(this AadeBookInvoiceType invoice)
        {
            // Clears underlyingValue on tax entries whose underlying value is exactly 0 while
            // their taxAmount is non-zero. For example, underlying 0 with amount 5 becomes null,
            // while underlying 0 with amount 0 is kept.
            if (invoice.taxesTotalsSpecified)
            {
                // The Any test only decides whether to loop; the loop applies the same filter
                // again, so the outcome depends on the loop alone.
                if (invoice.taxesTotals.Any(t => t.underlyingValueSpecified && t.underlyingValue == 0 && t.taxAmount != 0))
                {
                    foreach (var tax in invoice.taxesTotals.Where(t => t.underlyingValueSpecified && t.underlyingValue == 0 && t.taxAmount != 0))
                    {
                        tax.underlyingValue = null;
                    }
                }
            }

            return invoice;
        }
        /// <summary>
        /// Folds rows with negative netValue into positive rows with the same classifications,
        /// preferring rows with the nearest vatCategory. Rows whose net and VAT both end at exactly
        /// zero are then removed by line number. Classification amounts on the receiving rows
        /// change along with their net values.
        /// </summary>
        public static AadeBookInvoiceType FixNegativeDetails(this AadeBookInvoiceType invoice)
        {
            // Returns null, not the invoice, when either the invoice or its detail array is null.
            if (invoice?.invoiceDetails == null)
                return null;

            if (invoice.invoiceDetails.Any(x => x.netValue < 0))
            {
                // Removal is deferred to the end because invoiceDetails is still being enumerated
                // by the loops below.
                var linesToDelete = new List<uint>();
                foreach (var negativeRow in invoice.invoiceDetails
                    .Where(x => x.netValue < 0))
                {
                    string category = null;
                    string type = null;
                    string vatType = null;
                    bool isIncome = false;

                    // Extract classification details
                    if (negativeRow.incomeClassificationSpecified)
                    {
                        // The first classification outside the VAT category supplies the category
                        // and type that a receiving row must share.
                        var incomeClass = negativeRow.incomeClassification?.FirstOrDefault(x => x.classificationCategory != null && x.classificationCategory != ClassificationCategory.category_vat.Code);
                        if (incomeClass != null)
                        {
                            isIncome = true;
                            category = incomeClass.classificationCategory;
                            type = incomeClass.classificationType;
                        }

                        // Extract VAT classification separately
                        var vatClass = negativeRow.incomeClassification?.FirstOrDefault(x => x.classificationCategory != null && x.classificationCategory == ClassificationCategory.category_vat.Code);
                        if (vatClass != null)
                        {
                            vatType = vatClass.classificationType;
                        }
                    }

                    // This block runs after the income block, so a row with both kinds of
                    // classification ends up treated as an expense row (isIncome false) when an
                    // expense entry is found.
                    if (negativeRow.expensesClassificationSpecified)
                    {
                        var expClass = negativeRow.expensesClassification?.FirstOrDefault(x => x.classificationCategory != null && x.classificationCategory != ClassificationCategory.category_vat.Code);
                        if (expClass != null)
                        {
                            isIncome = false;
                            category = expClass.classificationCategory;
                            type = expClass.classificationType;
                        }

                        // Extract VAT classification separately
                        var vatClass = negativeRow.expensesClassification?.FirstOrDefault(x => x.classificationCategory != null && x.classificationCategory == ClassificationCategory.category_vat.Code);
                        if (vatClass != null)
                        {
                            vatType = vatClass.classificationType;
                        }
                    }


                    // Assign negative values to matching positive row
                    foreach (var positive in invoice.invoiceDetails
                        .Where(x => x.netValue > 0)
                        .OrderBy(x => Math.Abs(Convert.ToInt32(x.vatCategory) - Convert.ToInt32(negativeRow.vatCategory))).ToList())
                    {
                        // Positive rows are visited in order of vatCategory distance; for a row
                        // with category 1, those with 1 come first, then 2, and so on, with ties
                        // kept in document order. The loop ends once both the net and VAT of the
                        // negative row are no longer negative.
                        if (negativeRow.netValue >= 0 && negativeRow.vatAmount >= 0)
                        {
                            break;
                        }


                        // A receiving row must carry the same non-VAT category and, when known,
                        // the same type. When the negative row had a VAT type, the receiving row
                        // also needs a VAT-category entry of that type. If the negative row had no
                        // classifications at all, every positive row qualifies.
                        if (isIncome)
                        {
                            // Process Income Classification
                            if (category != null && !positive.incomeClassificationSpecified)
                                continue;

                            if (category != null && !positive.incomeClassification.Any(x => x.classificationCategory == category))
                                continue;

                            if (type != null && !positive.incomeClassificationSpecified)
                                continue;

                            if (type != null && !positive.incomeClassification.Any(x => x.classificationCategory != null && x.classificationTypeSpecified && x.classificationCategory == category && x.classificationType == type))
                                continue;

                            if (vatType != null && !positive.incomeClassification.Any(x => x.classificationCategory != null && x.classificationTypeSpecified && x.classificationCategory == ClassificationCategory.category_vat.Code && x.classificationType == vatType))
                                continue;
                        }
                        else
                        {
                            // Process Expense Classification
                            if (category != null && !positive.expensesClassificationSpecified)
                                continue;

                            if (category != null && !positive.expensesClassification.Any(x => x.classificationCategory == category))
                                continue;

                            if (type != null && !positive.expensesClassificationSpecified)
                                continue;

                            if (type != null && !positive.expensesClassification.Any(x => x.classificationCategory != null && x.classificationTypeSpecified && x.classificationCategory == category && x.classificationType == type))
                                continue;

                            if (vatType != null && !positive.expensesClassification.Any(x => x.classificationCategory != null && x.classificationTypeSpecified && x.classificationCategory == ClassificationCategory.category_vat.Code && x.classificationType == vatType))
                                continue;
                        }


                        // Perform the update
                        var netValue = 0M;
                        // vatAmount stays 0 unless the negative row's VAT is negative, so a row
                        // with a negative net and non-negative VAT moves only net.
                        var vatAmount = 0M;

                        // Worked example for the ordinary case: negative -20 and positive 50 sum
                        // to 30, which is not below zero, so netValue is -20. The negative row
                        // then becomes 0 and the positive row 30.
                        if (positive.netValue + negativeRow.netValue < 0)
                            netValue = negativeRow.netValue + positive.netValue;
                        else
                            netValue = negativeRow.netValue;

                        if (negativeRow.vatAmount < 0)
                        {
                            if (positive.vatAmount + negativeRow.vatAmount < 0)
                                vatAmount = negativeRow.vatAmount + positive.vatAmount;
                            else
                                vatAmount = negativeRow.vatAmount;
                        }

                        // With positive 20 and negative -20, netValue is -20, which equals -20, so
                        // it becomes -19.9. The positive row keeps 0.1 and the negative row keeps
                        // -0.1, so the search goes on to the next positive row.
                        if (positive.netValue == -netValue) // not allow positive to become 0
                            netValue += 0.1M;

                        negativeRow.netValue -= netValue;
                        positive.netValue += netValue;

                        negativeRow.vatAmount -= vatAmount;
                        positive.vatAmount += vatAmount;

                        // Once both values are zero, the break check at the top of the next pass
                        // ends the loop, so the line number is recorded once.
                        if (negativeRow.netValue == 0 && negativeRow.vatAmount == 0)
                            linesToDelete.Add(negativeRow.lineNumber);


                        if (isIncome)
                        {
                            // Update Income Classification
                            if (category != null)
                            {
                                // The skip checks above ensure this First finds a matching entry.
                                // The category entry on the receiving row changes by the net
                                // amount moved.
                                positive.incomeClassification.First(x => x.classificationCategory != null && x.classificationCategory == category && (type == null || (x.classificationTypeSpecified && x.classificationType == type))).amount += netValue;
                            }

                            if (vatType != null)
                            {
                                // The VAT-type entry is adjusted by netValue, the same net figure,
                                // not by the VAT amount moved.
                                positive.incomeClassification.First(x => x.classificationTypeSpecified && x.classificationType == vatType).amount += netValue;
                            }
                            else
                            {
                                // With no VAT type on the negative row, the positive row's
                                // VAT-category entry, if any, follows the moved amount in
                                // the income case.
                                var vatClassification = positive.incomeClassification.FirstOrDefault(x => x.classificationCategory == ClassificationCategory.category_vat.Code);
                                if (vatClassification != null)
                                    vatClassification.amount += netValue;
                            }
                        }
                        else
                        {
                            // Update Expense Classification
                            if (category != null)
                            {
                                positive.expensesClassification.First(x => x.classificationCategory != null && x.classificationCategory == category && (type == null || (x.classificationTypeSpecified && x.classificationType == type))).amount += netValue;
                            }

                            if (vatType != null)
                            {
                                positive.expensesClassification.First(x => x.classificationTypeSpecified && x.classificationType == vatType).amount += netValue;
                            }
                            else
                            {
                                // In the expense case the VAT-category entry likewise follows the
                                // moved amount.
                                var vatClassification = positive.expensesClassification.FirstOrDefault(x => x.classificationCategory == ClassificationCategory.category_vat.Code);
                                if (vatClassification != null)
                                    vatClassification.amount += netValue;
                            }
                        }
                    }
                }

                // Each recorded line number removes every row with that number, by rebuilding the
                // array without them.
                foreach (var linenumber in linesToDelete)
                {
                    var l = invoice.invoiceDetails.ToList()
                        .Where(x => x.lineNumber != linenumber).ToList();

                    invoice.invoiceDetails = l.ToArray();
                }
            }

            return invoice;
        }

        /// <summary>
        /// Merges two RequestedDoc together
        /// </summary>
        /// <param name="rd"></param>
        /// <param name="rd2"></param>
        /// <returns></returns>
        public static RequestedDoc Merge(this RequestedDoc rd, RequestedDoc rd2)
        {
            // With one side null, the other is returned unchanged. Otherwise rd is changed in
            // place and returned.
            if (rd == null)
            {
                return rd2;
            }
            if (rd2 == null)
            {
                return rd;
            }

            if (rd2.invoicesDocSpecified)
            {
                if (!rd.invoicesDocSpecified)
                {
                    rd.invoicesDoc = rd2.invoicesDoc;
                }
                else
                {
                    // Union keeps rd's elements first, then adds rd2's elements that are not
                    // already present under the element type's default equality.
                    rd.invoicesDoc = rd.invoicesDoc.Union(rd2.invoicesDoc).ToArray();
                }
            }

            if (rd2.cancelledInvoicesDocSpecified)
            {
                if (!rd.cancelledInvoicesDocSpecified)
                {
                    rd.cancelledInvoicesDoc = rd2.cancelledInvoicesDoc;
                }
                else
                {
                    rd.cancelledInvoicesDoc = rd.cancelledInvoicesDoc.Union(rd2.cancelledInvoicesDoc).ToArray();
                }
            }

            if (rd2.expensesClassificationDocSpecified)
            {
                if (!rd.expensesClassificationDocSpecified)
                {
                    rd.expensesClassificationsDoc = rd2.expensesClassificationsDoc;
                }
                else
                {
                    // For classification documents only the inner arrays are merged, and rd's
                    // wrapper object is kept.
                    rd.expensesClassificationsDoc.expensesInvoiceClassification = rd.expensesClassificationsDoc.expensesInvoiceClassification.Union(rd2.expensesClassificationsDoc.expensesInvoiceClassification).ToArray();
                }
            }

            if (rd2.incomeClassificationsDocSpecified)
            {
                if (!rd.incomeClassificationsDocSpecified)
                {
                    rd.incomeClassificationsDoc = rd2.incomeClassificationsDoc;
                }
                else
                {
                    // Works the same as the expense case: rd's income document keeps its wrapper,
                    // and only its inner array gains rd2's entries.
                    rd.incomeClassificationsDoc.incomeInvoiceClassification = rd.incomeClassificationsDoc.incomeInvoiceClassification.Union(rd2.incomeClassificationsDoc.incomeInvoiceClassification).ToArray();
                }
            }

            return rd;
        }
    }
}
