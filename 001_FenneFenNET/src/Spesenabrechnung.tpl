<!DOCTYPE html>
<html lang="de">
<head>
	<meta charset="utf-8">
	<title>Spesenabrechnung [TIMESPAN]</title>
	<style>
		body { font-family: Arial, Helvetica, sans-serif; font-size: 10pt; }
		table { border-collapse: collapse; }
		th, td { border: 1px solid #999999; padding: 2px 6px; }
		th { background-color: #dddddd; }
		td.zahl { text-align: right; }
	</style>
</head>
<body>
	<h1>Spesenabrechnung</h1>
	<p>Zeitraum: [TIMESPAN]</p>
	<table>
		<tr>
			<th>Datum</th>
			<th>Projekt</th>
			<th>Von</th>
			<th>Bis</th>
			<th>Abwesend von</th>
			<th>Abwesend bis</th>
			<th>Stunden</th>
			<th>Hotel</th>
			<th>Frühstück</th>
			<th>Betrag</th>
		</tr>
		[TEMPLATE]
		<tr>
			<td>[DATE]</td>
			<td>[PROJECTNAME]</td>
			<td>[TIMEFROM]</td>
			<td>[TIMETO]</td>
			<td>[ABSENCEFROM]</td>
			<td>[ABSENCETO]</td>
			<td class="zahl">[ABSENCEHOURS]</td>
			<td>[HOTEL]</td>
			<td>[BREAKFAST]</td>
			<td class="zahl">[MONEY] EUR</td>
		</tr>
		[/TEMPLATE]
	</table>
	<p><b>Summe: [SUM] EUR</b></p>
</body>
</html>
